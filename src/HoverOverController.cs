/*
 * Shows a hover tooltip and a small grow effect on a node's GameObject while the pointer is over
 * it, and undoes both when the pointer leaves. On enter, the node's command name picks the tooltip
 * text, icon and colours, which constructTooltip applies to an instance of the HoverOverUi prefab
 * parented under the target. Goto-slide commands instead ask an event bus listener for the slide
 * name and build the tooltip in a callback. The target grows by 10% through LeanTween; on exit the
 * tween is cancelled, the saved scale restored, the tooltip destroyed and the cursor reset.
 */
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using RenraVo.SimpleUi;

public class HoverOverController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Broadcast when the pointer is over a gotoSlide node, carrying the target slide id and a
    /// callback that expects the slide name.
    /// </summary>
    public const string EVENT_HOVER_OVER_GOTO_LINK = "EVENT_HOVER_OVER_GOTO_LINK";

    /// <summary>
    /// n and targetGoOfNode are both dereferenced in the pointer handlers, so they must be set
    /// before the pointer first enters.
    /// </summary>
    internal Node n;
    internal GameObject targetGoOfNode;
    GameObject hoverOverUi;

    Slide previousSlide;
    /// <summary>
    /// Captured on enter so that exit can restore it even if the grow tween has not finished.
    /// </summary>
    Vector3 originalScale;

    /// <summary>
    /// LeanTween id of the grow tween, which OnPointerExit uses to cancel it.
    /// </summary>
    int animId;

    public Texture2D linkCursorTexture;
    public Texture2D fingerCursorTexture;
    public CursorMode cursorMode;
    public Vector2 hotSpot;

    /// <summary>
    /// Reloads the cursor textures each time the component is enabled. A zero hot spot puts the
    /// click point at the texture's top-left corner.
    /// </summary>
    public void OnEnable()
    {
        linkCursorTexture = IO.loadAsset<Texture2D>("RenraVo/SimpleUi/Icons/white/ic_fa_external_link");
        fingerCursorTexture = IO.loadAsset<Texture2D>("UcHoloplayer/Icons/ic_finger_cursor");
        cursorMode = CursorMode.Auto;
        hotSpot = Vector2.zero;       
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        HoloCommand hc = n.command;

        Cursor.SetCursor(fingerCursorTexture, hotSpot, cursorMode);

        // Command names not matched below build no tooltip, but the cursor change and the grow
        // effect still apply.
        switch (hc.name)
        {
            // The slide name is not known here, so the tooltip is built in a callback handed to
            // whoever handles the broadcast. A null name is shown as going back to the last scene.
            case "gotoSlide":
                long targetGotoSlide = hc.value.getGotoCmdTargetSlideId();

                Action<String> updateTooltip = (slideName) =>
                {
                    Color bgCool = new Color(187f / 255f, 201f / 255f, 238f / 255f);

                    if (slideName != null)
                    {
                        String tooltipStr = "Go to Scene: " + slideName;
                        String iconSprite = "RenraVo/SimpleUi/Icons/white/ic_fa_share";
                        Color iconCol = new Color(0, 125f / 255f, 1);

                        constructTooltip(tooltipStr, iconSprite, bgCool, iconCol);
                    }
                    else
                    {
                        String tooltipStr = "Go to last Scene";
                        String iconSprite = "RenraVo/SimpleUi/Icons/white/ic_fa_mail_reply";
                        Color iconCol = new Color(204f / 255f, 153f / 255f, 0);
                        constructTooltip(tooltipStr, iconSprite, bgCool, iconCol);
                    }
                };

                EventBus.Broadcast(HoverOverController.EVENT_HOVER_OVER_GOTO_LINK, targetGotoSlide, updateTooltip);
                break;

            case "showInfoText":
                String tooltipStr3 = hc.value.info;
                String iconSprite3 = "RenraVo/SimpleUi/Icons/white/info44";
                Color iconCol3 = Color.blue;

                Color bgCool3 = new Color(146f / 255f, 169f / 255f, 231f / 255f);

                constructTooltip(tooltipStr3, iconSprite3, bgCool3, iconCol3);

                break;

            case "showWarningText":
                String tooltipStr4 = hc.value.warningText;
                String iconSprite4 = "RenraVo/SimpleUi/Icons/white/ic_warning";
                Color bgCool4 = new Color(0.858823529f, 0.619607843f, 0.635294118f);
                Color iconCol4 = new Color(0.6f, 0f, 0f);

                constructTooltip(tooltipStr4, iconSprite4, bgCool4, iconCol4);

                break;

            case "showHide":
                String tooltipStr5 = "Show/Hide Group";
                String iconSprite5 = "RenraVo/SimpleUi/Icons/white/ic_fa_square_o";
                Color iconCol5 = Color.blue;

                Color bgCool5 = new Color(187f / 255f, 201f / 255f, 238f / 255f);

                constructTooltip(tooltipStr5, iconSprite5, bgCool5, iconCol5);
                break;

            case "sendMail":
                String tooltipStr6 = "Send E-mail to:" + hc.value.mailAddress;
                String iconSprite6 = "RenraVo/SimpleUi/Icons/white/toolbar/25236";
                Color bgCool6 = new Color(236f / 255f, 233f / 255f, 205f / 255f);
                Color iconCol6 = new Color(0.8f,0.8f,0f);

                constructTooltip(tooltipStr6, iconSprite6, bgCool6, iconCol6);
                break;

            case "callNumber":
                String tooltipStr7 = "Telephone number:" + hc.value.telNumber;
                String iconSprite7 = "RenraVo/SimpleUi/Icons/white/toolbar/25377";
                Color bgCool7 = new Color(195f / 255f, 1f, 209f /255f);
                Color iconCol7 = new Color(0f,0.6f,0.2f);

                constructTooltip(tooltipStr7, iconSprite7, bgCool7, iconCol7);
                break;

            case "addSound":
                String tooltipStr8 = "Play sound: " + hc.value.fileName;
                String iconSprite8 = "RenraVo/SimpleUi/Icons/white/ic_fa_volume_up";
                Color bgCool8 = new Color(228f / 255f, 195f / 255f, 253f / 255f);
                Color iconCol8 = new Color(0.6f,0.2f,0.6f);

                constructTooltip(tooltipStr8, iconSprite8, bgCool8, iconCol8);
                break;

        }

        //Grow n Shrink
        originalScale = targetGoOfNode.transform.localScale;
        // Tweens to 1.1 times the current scale over 0.2 seconds; for example, a scale of (1,1,1)
        // grows to (1.1,1.1,1.1).
        animId = LeanTween.scale(targetGoOfNode, targetGoOfNode.transform.localScale * 1.1f, 0.2f).id;
    }

    /// <summary>
    /// Expects the HoverOverUi prefab's first child to hold the background Image, with that child's
    /// child 0 as the icon Image and child 1 as the Text; any other layout breaks the child
    /// lookups.
    /// </summary>
    private void constructTooltip(string uiText, string iconSprite, Color bgCol, Color iconCol)
    {
        hoverOverUi = targetGoOfNode.aEx_addChild(Instantiate(Resources.Load("HoverOverUi", typeof(GameObject)) as GameObject));
        hoverOverUi.name = "HoverOverUi";
        hoverOverUi.aEx_GetOrAddComponent<LookAtCam>();
        // The world position is set to the unit direction from the main camera to the target, and
        // LookAtCam is added or reused for orientation.
        hoverOverUi.GetComponent<RectTransform>().position = (targetGoOfNode.transform.position - Camera.main.transform.position).normalized;

        GameObject uiContent = hoverOverUi.aEx_GetChild(0);
        // Background alpha is fixed at 230/255 (about 0.9) whatever alpha the caller's colour had;
        // because Color is a struct, the caller's value is unchanged.
        bgCol.a = (230f / 255f);
        uiContent.GetComponent<Image>().color = bgCol;

        GameObject iconGo = uiContent.aEx_GetChild(0);
        iconGo.GetComponent<Image>().sprite = IO.loadAsset<Sprite>(iconSprite);
        iconGo.GetComponent<Image>().color = iconCol;

        GameObject uiTextGO = uiContent.aEx_GetChild(1);
        uiTextGO.GetComponent<Text>().text = uiText;       
    }

    /// <summary>
    /// Cancels the tween before restoring the scale so the tween cannot overwrite it afterwards,
    /// then destroys the tooltip; the null texture returns the cursor to the default.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.cancel(animId);
        targetGoOfNode.transform.localScale = originalScale;

        hoverOverUi.aEx_destroy();
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

}
