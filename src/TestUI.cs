/*
 * A test component that, each time it is enabled, pairs six fixed labels with false and shows them
 * in a tag editor titled "Test UI" on the shared main screen.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;

public class TestUI : MonoBehaviour
{
	void OnEnable()
	{
		// Every label starts paired with false.
		var testPairs = new List<Pair<Label, bool>>();

		Label qualityControl_label = new Label("Quality Control"); 
		Label qualityAssurance_label = new Label("Quality Assurance"); 
		Label progressControl_label = new Label("Progress Control"); 
		Label milesStones_label = new Label("Milestones");
		Label rFIDocumentation_label = new Label("RFI Documentation");
		Label demolition_label = new Label("Demolition");
		
		testPairs.Add(new Pair<Label, bool>(qualityControl_label, false));
		testPairs.Add(new Pair<Label, bool>(qualityAssurance_label, false));
		testPairs.Add(new Pair<Label, bool>(progressControl_label, false));
		testPairs.Add(new Pair<Label, bool>(milesStones_label, false));
		testPairs.Add(new Pair<Label, bool>(rFIDocumentation_label, false));
		testPairs.Add(new Pair<Label, bool>(demolition_label, false));

		SimpleUiScreen s = getMainScreen();
		s.show(new ZentaFen.UI.TagEditorUI(testPairs, "Test UI"), false);
		
	}
	
	/// <summary>
	/// Finds or creates the singleton object named "MainScreen" and gets or adds its
	/// SimpleUiScreen, so repeated calls reuse one screen.
	/// </summary>
	public static SimpleUiScreen getMainScreen() => Singleton.aEx_GetOrAddGOSingleton("MainScreen").aEx_GetOrAddComponent<SimpleUiScreen>();
}
