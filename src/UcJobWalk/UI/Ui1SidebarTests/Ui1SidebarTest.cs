/*
 * Test screen with one button for each of these: the sidebar overlay, the help and feedback
 * screen, and each of three continuous-mode warning screens. createUi only wires the buttons, and
 * nothing opens until one is pressed.
 */
using com.zenterio.model;
using UcJobWalk.JWUi;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UcJobWalk.UI.Ui1SidebarTests
{
	[RequireComponent(typeof(SimpleUiScreen))]
	public class Ui1SidebarTest : MonoBehaviour, UiScreen
	{
		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			GameObject go = f.newDefaultVerticalScreen(ui, target, "Ui1SidebarTest MainScreen");
			
			go.aEx_addChild(f.newButton("Open sidebar", (a)=>
			{
				MenuOverlayV2.show(new JwaSideBar(ui));
			}));
			
			go.aEx_addChild(f.newButton("Show JwaHelpFeedbackUI", (a)=>
			{
				ui.show(new JwaHelpFeedbackUI());
			}));
			
			go.aEx_addChild(f.newButton("Show ContinuousMode Warning Screen <> Phone not compatible", (a)=>
			{
				// The warning screens are opened through static calls that take no reference to
				// ui.
				ContinuousModeWarningUis.ShowPhoneNotCompatibleErrorScreen();
			}));
			
			go.aEx_addChild(f.newButton("Show ContinuousMode Warning Screen <> Camera not compatible", (a)=>
			{
				ContinuousModeWarningUis.ShowCameraNotcompatibleErrorScreen();
			}));
			
			go.aEx_addChild(f.newButton("Show ContinuousMode Warning Screen <> Hardware Requirements", (a)=>
			{
				ContinuousModeWarningUis.ShowHardwareRequirementWarningScreen();
			}));
		}
	}
}
