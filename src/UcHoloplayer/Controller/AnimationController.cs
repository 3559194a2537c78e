/*
 * Connects node data to scene objects. One method builds a HoloAnimation from a node's key frames.
 * The other loads info tables into a TextBox child and returns a callback that shows it.
 */
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.Events;
using UcHoloplayer.DataModel;

namespace UcHoloplayer.Controller {
  public class AnimationController {

    public static void createAnimation(GameObject go, Node n, float durationInSec) {
      // A non-positive duration only logs a warning, and the value is still passed on.
      if (durationInSec <= 0) {
        Debug.LogWarning("The durationInSec must be greater than 0!");
      }
      if (n.animationKeyFrames != null) {
        HoloAnimation anim = go.aEx_GetOrAddComponent<HoloAnimation>();
        anim.createAnimationFromNode(n, durationInSec);
      }
    }

    public static UnityAction createAnimationForJsonCommand(InfoTextTables tables, GameObject target) {
      TextBox textBox = target.aEx_GetOrAddChild("TextBoxUi").aEx_GetOrAddComponent<TextBox>();
      textBox.setContent(tables);
      return () => {
        TextBox.showTextBox(textBox, target);
      };
    }
  }
}
