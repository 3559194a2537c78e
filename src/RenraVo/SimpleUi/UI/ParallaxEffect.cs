/*
 * Each frame, the component shifts its RectTransform vertically inside its parent according to
 * where the parent sits on screen, which produces a parallax effect. The child's travel is capped
 * at half the height difference between child and parent, scaled by effect. For example, with a
 * parent 200 high, a child 400 high and effect 9, the factor 4.5 clamps to 1, so the child moves
 * between -100 and +100.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RenraVo.SimpleUi.UI
{
  [Obsolete("use ParallaxEffectV2 instead!", true)]
  internal class ParallaxEffect : MonoBehaviour
  {
    public float effect = 9f;
    public float lerpSpeed = 7f;
    public bool bouncyLerp;
    private RectTransform rt;
    private RectTransform rtP;

    private float velocityHelper;

    public void OnEnable()
    {
      // The parent is looked up again on each enable, so reparenting takes effect after a disable
      // and enable.
      rt = GetComponent<RectTransform>();
      rtP = rt.parent as RectTransform;
    }

    public void Update()
    {
      var height = rtP.rect.height * rtP.lossyScale.y;

      var yBottom = rtP.position.y;
      var yTop = yBottom + height / 2f;

      // The offset is only updated while the parent is roughly within the screen's vertical range;
      // otherwise the child keeps its last position.
      if (yTop >= 0 && yBottom <= Screen.height + height / 2) {
        // A value of 0 means the parent's top is at the screen bottom, and about 1 means it is
        // near the top; the next line inverts this.
        float yScreenFactor = yTop / (Screen.height + height);
        yScreenFactor = 1f - yScreenFactor;

        float childHeight = rt.rect.height * rt.lossyScale.y;
        float possibleDist = (childHeight - height) / 2f;

        float heightFactor = height / childHeight;
        float possibleParallaxFactor = effect * heightFactor;
        if (possibleParallaxFactor > 1) possibleParallaxFactor = 1;

        possibleDist *= possibleParallaxFactor;

        var pos = rt.localPosition;
        // This maps yScreenFactor from 0..1 linearly onto -possibleDist..+possibleDist.
        float dist = 2 * possibleDist * yScreenFactor - possibleDist; //borders
        // The bouncy mode keeps velocityHelper between frames, so the motion can overshoot instead
        // of easing in directly.
        if (bouncyLerp)
          pos.y = Lerp.lerpFloatTo(pos.y, dist, ref velocityHelper, Time.deltaTime * lerpSpeed);
        else
          pos.y = Mathf.Lerp(pos.y, dist, Time.deltaTime * lerpSpeed);

        rt.localPosition = pos;
      }
    }
  }
}
