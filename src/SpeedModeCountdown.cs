/*
 * Shows the countdown number in a text element found through the UI injection map, and resizes the
 * text before each number.
 */
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;

public class SpeedModeCountdown : MonoBehaviour
{
    Text countdownText;
    Image countdownProgressImage;

    void Awake()
    {
        var map = this.gameObject.createUiInjectionLinkMap();
        countdownText = map.setupText("CountdownText", "");
        countdownProgressImage = map.getTargetComp<Image>("CountdownProgressImage");
    }

    void setScale()
    { // ref https://forum.unity.com/threads/changing-fontsize-too-slow.675582/#post-6398081
        var go = countdownText.gameObject;
        if (go == null) {
            Log.e("SpeedModeCountDown gameobject is null! skip setScale!");
            return;
        }
        var d = go.transform.parent;
        // Assigning the parent directly keeps the world transform. So after the scale is set to
        // one without a parent, reattaching gives a local scale that cancels the parent's scale.
        go.transform.parent = null;                                         // unparenting before changing scale - fastest
        go.transform.localScale = new Vector3 (1,1,1);
        go.transform.parent = d.transform;                                  // parenting back
        countdownText.GetComponent<RectTransform>().aEx_initStretchStretchV2();
        // The font size follows the parent's scale: a parent at world scale 100 leaves a local
        // scale of 0.01, giving 1/0.01/2.5 = 40.
        countdownText.fontSize = (int)(1 / go.transform.localScale.x / 2.5f);
    }

    public void setCountdownNumber(int number)
    {
        setScale();
        countdownText.text = number + "";
    }
}
