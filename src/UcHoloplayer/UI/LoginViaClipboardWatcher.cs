using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using UnityEngine;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.UI
{
    /// <summary>
    /// Polls the clipboard for a session code and logs in with it; codes the server rejects are
    /// never tried again.
    /// </summary>
    internal class LoginViaClipboardWatcher
    {
        private bool currentlyCheckingLoginCode;

        private HashSet<string> codesRejectedByServer = new HashSet<string>();

        private System.Action<HoloUser> onLoginSuccess;

        public LoginViaClipboardWatcher(Action<HoloUser> onLoginSuccess)
        {
            this.onLoginSuccess = onLoginSuccess;
        }

        /// <summary>
        /// WEBGL - LIMITATION: This will fail. This method seems to work for windows, so in an webgl environment, the user has to explicitly open the url in a new tab.
        /// this can be achieved via the sign up screen (wich prompts the user about openning the url in a new tab.)
        /// </summary>
        /// <param name="target"></param>
        /// <param name="numberOfTries"></param>
        public void monitorSystemClipboard(GameObject target, int numberOfTries = -1)
        {
            target.execOnNextFrame(() =>
            {
                TextEditor editor = new TextEditor();
                // Without Paste, systemCopyBuffer can return stale content.
                editor.Paste(); //THIS IS ESSENTIAL!!! because unity only refreshes the buffer once someone calls this method


                //WEBGL - LIMITATION: This will fail.This method seems to work for windows, so in an webgl environment, the user has to explicitly open the url in a new tab.
                //this can be achieved via the sign up screen (wich prompts the user about openning the url in a new tab.)
                string possibleLoginCode = GUIUtility.systemCopyBuffer;


                checkLoginCode(target, possibleLoginCode);
            }, numberOfTries, 2f, 0f);
        }

		public void checkLoginCode(GameObject target, string possibleLoginCode)
		{
			if (!looksLikeValidCode(codesRejectedByServer, possibleLoginCode))
			{
				return;
			}
			string localPossibleLoginCode = possibleLoginCode;

			// Only one check runs at a time. Codes that turn up during a check are dropped, and a
			// later poll picks them up again.
			if (!this.currentlyCheckingLoginCode)
			{
				this.currentlyCheckingLoginCode = true;
				target.execOnNextFrame(() =>
				{
					//WEBGL - LIMITATION: ALso: On webgl this will fail. This method seems to work for windows, so in an webgl environment, the user has to explicitly open the url in a new tab.
					//this can be achieved via the sign up screen (wich prompts the user about openning the url in a new tab.)
					UserManager.addJsessionCookie(localPossibleLoginCode);

					checkIfUserLoggedInAfterJsessionAdded(target, localPossibleLoginCode)
					.ContinueWithV2(t =>
					{
						// Reading IsFaulted observes the task's exception so that it does not go
						// unobserved; a failed check frees the flag so later codes are checked.
						var ae = t.IsFaulted;
						if (ae)
						{
							this.currentlyCheckingLoginCode = false;
						}
					});

				}, 1, 1f, 0.1f);
			}
		}


        async private Task checkIfUserLoggedInAfterJsessionAdded(GameObject target, string localPossibleLoginCode)
        {
            var loggedInUserResponse = await HoloRestHelper.getLoggedInUserV2();

            bool loginWorked = loggedInUserResponse.Key;
            HoloUser loggedInUser = loggedInUserResponse.Value.data;

			// The state is changed on the next frame, so it runs on the main thread.
			target.execOnNextFrame(() =>
			{
				if (loginWorked)
				{
					//NOTE: if logged in via browser we dont need the clipboardmonitor anymore
					EventBus.RemoveAllEventListeners(target);
					this.onLoginSuccess.Invoke(loggedInUser);
				}
				else
				{
					this.codesRejectedByServer.Add(localPossibleLoginCode);
				}

				// The flag is reset here; if getLoggedInUserV2 throws, the caller resets it.
				this.currentlyCheckingLoginCode = false;
			});

        }

        /// <summary>
        /// Anything longer than 10 characters with no spaces counts as a candidate. A null c
        /// throws.
        /// </summary>
        private static bool looksLikeValidCode(HashSet<string> codesRejectedByServer, string c)
        {
            if(codesRejectedByServer.Contains(c))
            {
                return false;
            }
            return c.Length > 10 && !c.Contains(" ");
        }

    }
}
