/*
 * Links a slider to its rating circles. The value is scaled by ten and rounded up, so 0.34 gives a
 * score of 4 and lights the first four buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Events;
using RenraVo.SimpleUi;

public class RateSlider : MonoBehaviour
{
    private List<RateCircleButton> rateButtons;

    private Slider slider;

    void Start()
    {
        slider = GetComponentInChildren<Slider>();
        rateButtons = GetComponentsInChildren<RateCircleButton>().ToList();

        slider?.onValueChanged?.AddListener((val) => {
            rateButtons.ForEachI((btn, i) => btn.setSelected(i < Mathf.Ceil(val * 10)));
        });
    }

    public int getScore()
    {
        // Returns 0 when there is no slider.
        if (slider == null) {
            return 0;
        }
        return Mathf.CeilToInt(slider.value * 10);
    }
}
