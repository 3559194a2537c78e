/*
 * On each enable, gets or adds a Button and makes its click open urlToOpen through ShareHelper.
 */
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.UI;
namespace UcJobWalk.UI {
  public class ButtonWithWebLink : MonoBehaviour
  {
    public string urlToOpen;

    void OnEnable()
    {
      gameObject.aEx_GetOrAddComponent<Button>().setOnClickAction(delegate { ShareHelper.openUrl(urlToOpen); });
    }
  }
}
