/*
 * Builds the help and feedback screen by loading a prefab chosen by the current culture and wiring
 * its three buttons. One button opens the sidebar overlay; the other two open a mail draft to the
 * support address, each with its own subject line.
 */
namespace UcJobWalk.JWUi {
    
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.Util;
    using RenraVo.SimpleUi.UI;
    using UcJobWalk.UI;

    using UnityEngine;

    public class JwaHelpFeedbackUI : UiScreen {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            GameObject help;
            
            // The prefab is chosen by the exact culture name. German and Japanese get their own
            // prefabs, while English and every other culture share the default prefab.
            switch (Tex.GetI18n().currentCulture.Name ) {
                case "en-US":
                    help = target.aEx_addChild(IO.loadPrefab("JwaHelpFeedbackUI"));
                    break;
                case "de-DE":
                    help = target.aEx_addChild(IO.loadPrefab("JwaHelpFeedbackGerUI"));
                    break;
                case "ja-JP":
                    help = target.aEx_addChild(IO.loadPrefab("JwaHelpFeedbackJapUI"));
                    break;
                default:
                    help = target.aEx_addChild(IO.loadPrefab("JwaHelpFeedbackUI"));
                    break;
            }

            // Every culture variant is wired with the same button names, so each prefab has to
            // carry all three names.
            var map = help.createUiInjectionLinkMap();

            map.setupButton("SidebarButton", (a) => {
                // The sidebar is built from the current screen controller, so it can navigate from
                // this screen.
                MenuOverlayV2.show(new JwaSideBar(ui));
            });

            map.setupButton("SendFeedbackButton", (a) => {
                // The body is left empty, and only the subject tells this feedback mail apart from
                // the problem report below.
                ShareHelper.sendMail(UcHoloplayer.Constants.supportEmail, "Feedback via JobWalk App", "");
            });

            map.setupButton("ReportAProblemButton", (a) => {
                ShareHelper.sendMail(UcHoloplayer.Constants.supportEmail, "Bug Report via JobWalk App", "");
            });
        }
    }
}
