/*
 * Builds an admin screen with an action bar, a line showing the login state, and two buttons. The
 * buttons start a project copy or a merge through AdminAppHelper, using the sourceProjId and
 * targetProjectId fields. Those fields are empty by default, so they must be set before a button
 * is pressed.
 */
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using TaskExtensions = RenraVo.SimpleUi.TaskExtensions;
using UnityEngine.Events;
using RenraVo.SimpleUi;
using static RenraVo.SimpleUi.Util.IO;

namespace UcAdminApp
{
    public class SelranexProjectUI : UiScreen
    {
        public string sourceProjId = "";
        public string targetProjectId = "";
        
        public void createUi(SimpleUiScreen ui,
            SimpleUiFactory f,
            GameObject target)
        {
            var _holder = f.newDefaultVerticalContainer(target);
            var loggedInUser = UserManager.InstanceV2(this).loggedInUser;
            // loggedInUser is read only when isUserLoggedIn is true, so the mail address is not
            // read when nobody is logged in.
            var text = UserManager.InstanceV2(this).isUserLoggedIn() ? $"Logged in as {loggedInUser.mailAddress}" : "Not logged in";
            text += " on zenterio.eu";
            _holder.aEx_addChild(f.newActionbar(ui, "SELRANEX Project", TextAnchor.MiddleLeft));
            var vPanel  = _holder.aEx_addChild(f.newVerticalPanel());
            vPanel.aEx_addChild(f.newText(text)).aEx_GetOrAddComponent<UnityEngine.UI.Text>();
            // Neither button awaits its task. The screen stays responsive, and failures are only
            // written to the log through LogTaskErrors.
            vPanel.aEx_addChild(f.newButton("Create a copy Project", e =>
            {
                AdminAppHelper.TryCreateCopyProject(sourceProjId, targetProjectId).LogTaskErrors();
                
            }));
            
            vPanel.aEx_addChild(f.newButton("Merge Copy into Original", e =>
            {
                AdminAppHelper.TryMerge(sourceProjId,targetProjectId).LogTaskErrors();
                
            }));
            
           
        }
    }
}
