/*
 * A rating circle whose theme background switches between the primary colour and the light colour
 * when it is selected.
 */
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;

public class RateCircleButton : MonoBehaviour
{
    public const string simpleWhiteIconFolder = "RenraVo/SimpleUI/Icons/white/";
    
    ThemeColorEnforcer backgroundColor;

    void Start()
    {
        // setSelected relies on this lookup, so it only works after Start has run.
        backgroundColor = this.gameObject.aEx_getComponentInChildX<ThemeColorEnforcer>("background");
    }

    public 
    void setSelected(bool isSelected)
    {
        backgroundColor.selectedColor = isSelected ? ThemeColorEnforcer.MaterialColorElem.colorPrimary : ThemeColorEnforcer.MaterialColorElem.light; 
    }
}
