/*
 * Test screen whose buttons open project-list UI pieces: a project popup, three generated lists
 * with a search field, and the full project list. Each list test builds 19 entries, wraps them in
 * a FilterableList and hands that to NonPooledFilterableListUi together with a row type. Search
 * input replaces the filter with a case-insensitive substring match. String rows come from the
 * nested NonPooledTestUiItem, which creates a caption the first time and rewrites its text on
 * later calls.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia.UI;

namespace UcJobWalk.UI.Tests
{
	[RequireComponent(typeof(SimpleUiScreen), typeof(MultiSelectHelper))] // the scene holds the list's selection state
	public class Ui2ProjectListTest : MonoBehaviour, UiScreen
	{
		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			GameObject go = f.newDefaultVerticalScreen(ui, target, "Ui1SidebarTest MainScreen");
			
			go.aEx_addChild(f.newButton("Test PopupProjListJwa", (a)=>
			{
				// A throwaway project that has only a name.
				Project p = new Project();
				p.name = "bluub";
				MenuOverlayV2.show(new PopupProjListJwa(ui, p));
			}));
			
			go.aEx_addChild(f.newButton("Test NonPooledFilterableListUi", (a)=>
					{
						// UiModifier wraps a method with createUi's signature, so each test method
						// builds its own screen when shown.
						ui.show(new UiModifier(testNonPooledFilterableListUi));
					}));
			
			go.aEx_addChild(f.newButton("Test ListUiItemForLocalProject", (a)=>
			{
				ui.show(new UiModifier(testListUiItemForLocalProject));
			}));
			
			go.aEx_addChild(f.newButton("Test ListUiItemForOnlineProject", (a)=>
			{
				ui.show(new UiModifier(testListUiItemForOnlineProject));
			}));
			
			go.aEx_addChild(f.newButton("Show project list", (a)=>
			{
				ui.show(new JwaProjectListV3());
			}));

		}

		void testNonPooledFilterableListUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			System.Collections.Generic.List<string> allEntries = new System.Collections.Generic.List<string>();
			// Runs for i from 1 to 19, giving "Entry 1" to "Entry 19".
			for (int i = 1; i < 20; i++)
			{
				allEntries.Add("Entry " + i);
			}

			var filterable = new FilterableList<string>(allEntries);
			
			GameObject go = f.newDefaultVerticalScreen(ui, target, "Test UI for NonPooledFilterableListUi");

			go.aEx_addChild(f.newInputFieldV2("Search", 1, "", null, delegate(string searchTerm)
			{
				// Each new term replaces the previous filter instead of narrowing it; an empty
				// term matches every entry, because any string contains the empty string.
				filterable.setFilter(val => val.ToLower().Contains(searchTerm.ToLower()));
			}, InputField.ContentType.Autocorrected));

			GameObject listview = go.aEx_addChild(f.newVerticalPanel(-1, 0));	
			NonPooledFilterableListUi.createNonPooledListUi<string, NonPooledTestUiItem>(filterable, ui, f, listview);
		}

		/// <summary>
		/// same as jwa project list
		/// </summary>
		void testListUiItemForLocalProject(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			// Every pair gets false as its second value.
			System.Collections.Generic.List<Pair<Project, bool>> allEntries = new System.Collections.Generic.List<Pair<Project, bool>>();
			for (int i = 1; i < 20; i++)
			{
				Project p = new Project();
				p.name = "Project " + i;
				// All generated projects share the RECORDED status, so the rows differ only by
				// name.
				p.status = HoloStatus.RECORDED;
				allEntries.Add(new Pair<Project, bool>(p, false));
			}

			var filterable = new FilterableList<Pair<Project, bool>>(allEntries);
			
			GameObject go = f.newDefaultVerticalScreen(ui, target, "Test UI for ListUiItemForLocalProject");

			go.aEx_addChild(f.newInputFieldV2("Search", 1, "", null, delegate(string searchTerm)
			{
				filterable.setFilter(val => val.first.name.ToLower().Contains(searchTerm.ToLower()));
			}, InputField.ContentType.Autocorrected));

			GameObject listview = go.aEx_addChild(f.newVerticalPanel(-1, 0));	
			NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, LocalProjItemJwa>(filterable, ui, f, listview);
		}

		/// <summary>
		/// Same setup as the local test; only the row type, OnlineProjItemJwa, differs.
		/// </summary>
		void testListUiItemForOnlineProject(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			System.Collections.Generic.List<Pair<Project, bool>> allEntries = new System.Collections.Generic.List<Pair<Project, bool>>();
			for (int i = 1; i < 20; i++)
			{
				Project p = new Project();
				p.name = "Project " + i;
				p.status = HoloStatus.RECORDED;
				allEntries.Add(new Pair<Project, bool>(p, false));
			}

			var filterable = new FilterableList<Pair<Project, bool>>(allEntries);
			
			GameObject go = f.newDefaultVerticalScreen(ui, target, "Test UI for ListUiItemForOnlineProject");

			go.aEx_addChild(f.newInputFieldV2("Search", 1, "", null, delegate(string searchTerm)
			{
				filterable.setFilter(val => val.first.name.ToLower().Contains(searchTerm.ToLower()));
			}, InputField.ContentType.Autocorrected));

			GameObject listview = go.aEx_addChild(f.newVerticalPanel(-1, 0));	
			NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, OnlineProjItemJwa>(filterable, ui, f, listview);
		}

		class NonPooledTestUiItem : ListUiItem<string>
		{
			private Text text;
			
			/// <summary>
			/// A null object means first use: a caption is created and its Text is cached.
			/// Otherwise the cached Text is updated, so reuse only works on an object this instance
			/// created.
			/// </summary>
			public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, string newValue)
			{
				if (reusableObj == null)
				{
					reusableObj = f.newTextCaption(newValue);
					text = reusableObj.GetComponentInChildren<Text>();
					return reusableObj;
				}
				text.text = newValue;
				return reusableObj;
			}

			/// <summary>
			/// Left empty; setupUi overwrites the text anyway, so there is nothing to reset.
			/// </summary>
			public void prepareForReuse(GameObject reusableObj)
			{
				
			}
		}
	}
}
