/*
 * On enable, builds a project named "Test Project" and shows a DownloadUIScreenV2 for it on the
 * main screen. getMainScreen gets or creates the "MainScreen" singleton object and its
 * SimpleUiScreen component.
 */
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using ZentaFen.Controller;
using UcHoloplayer.Controller;
using UcCamera.TakeImagesIn360.Commands;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi;

namespace UcHoloplayer.UI
{
    public class TestUIHelper : UnityEngine.MonoBehaviour
    {
        void OnEnable()
        {
            Project p = new Project();
            p.name = "Test Project";

            getMainScreen().show(new EltaZo.DownloadUIScreenV2(p, null, null), false);
        }

        public static SimpleUiScreen getMainScreen()
        {
            return Singleton.aEx_GetOrAddGOSingleton("MainScreen")
                              .aEx_GetOrAddComponent<SimpleUiScreen>();
        }
    }
}
