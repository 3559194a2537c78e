/*
 * Builds a test screen with an action bar and one button that makes sure the user is logged in,
 * then exchanges the session cookie's value for a SiteStream session, discarding the result and
 * showing any error as a toast.
 */
using System;
using System.Threading.Tasks;
using UcHoloplayer.UI;
using UcJobWalk.SiteStream;
using RenraVo.SimpleUi;
using UnityEngine;
using Log = RenraVo.SimpleUi.Util.Log;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk
{
    public class SiteStreamGetTokenTest : UiScreen
    {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject cont = f.newDefaultVerticalContainer(target);
            cont.aEx_addChild(f.newActionbar(ui, "Get Token For SiteStream"));
            // The click handler doesn't await getToken; LogTaskErrors is what reports a failure
            // from it.
            cont.aEx_addChild(f.newVerticalPanel()).aEx_addChild(
                f.newButton("Get Token", a => { getToken(ui).LogTaskErrors(); })
            );
        }

        /// <summary>
        /// Ensures a logged-in user first, because the session cookie is read from the logged-in
        /// user.
        /// </summary>
        private async Task getToken(SimpleUiScreen ui)
        {
            await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);

            // The success callback is empty, so a successful result is discarded.
            SiteStreamHelper.getJsessionViaToken(UserManager.InstanceV2(this).getJsessionFromCookie(), jsessionForSiteStream =>
            {
            }, e =>
            {
                Toast.show(e.Message, durationInSeconds: 5);
                // Log.e returns the exception, which is rethrown after the toast.
                throw Log.e(e);
            });
        }
    }
}
