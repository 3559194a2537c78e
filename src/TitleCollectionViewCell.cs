/*
 * Collection view cell with a title and a subtitle. Awake finds both Text components through the
 * UI link map and hides the subtitle. setTitle shows each text only when its string is non-empty,
 * and relies on Awake having run first.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;

public class TitleCollectionViewCell : MonoBehaviour
{
    private Text titleText, subtitleText;

    void Awake()
    {
        var uiLinkMap = gameObject.createUiInjectionLinkMap();
        titleText = uiLinkMap.setupText("TitleText");
        subtitleText = uiLinkMap.setupText("SubtitleText");
        subtitleText.aEx_setEnabled(false);
    }

    public void setTitle(string title, string subtitle = null)
    {
        // A null or empty title hides the text component instead of showing it blank.
        titleText.aEx_setEnabled(!title.isNullOrEmpty());
        titleText.text = title;

        // Called with only a title, the subtitle stays hidden.
        subtitleText.aEx_setEnabled(!subtitle.isNullOrEmpty());
        subtitleText.text = subtitle;
    }

    public void SetFontStyleAndTextColor(Color titleTextColor, Color subtitleTextColor, FontStyle fontStyle)
    {
        titleText.color = titleTextColor;
        subtitleText.color = subtitleTextColor;
        // The font style is applied to the title only.
        titleText.fontStyle = fontStyle;
    }
}
