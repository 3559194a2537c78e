/*
 * Tracks the logged-in user: it restores the user from a JSON file in the persistent user folder
 * on enable, saves or deletes that file whenever setLoggedInUser changes it, and broadcasts
 * EVENT_USER_CHANGED a frame later. Login runs through a native login screen or the system
 * browser. The browser's result comes back as a session id in a deep-link intent or, except on
 * Android, in the clipboard. That id is stored as JSESSIONID cookies, and the server is then asked
 * for the matching user. A user counts as logged in only while a local user exists and the
 * JSESSIONID cookie is present. Server logout clears the local user, the user folder and all
 * cookies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HTTP;
using LiteDB;
using Newtonsoft.Json;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcGoogleAnalytics;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using CaldaDor.DataModel;

namespace UcHoloplayer.UI
{
    public class UserManager : MonoBehaviour
    {
        /// <summary>
        /// Cookie name checked by isUserLoggedIn and read by getJsessionFromCookie.
        /// </summary>
        public const string JSESSIONID = "JSESSIONID";
        /// <summary>
        /// Progress-screen key shared by the start and end calls in getUserProjects.
        /// </summary>
        internal const string projectLoadProcessId = "getUserProjects";

        public const string LOGIN_USER = "userLogin";

        /// <summary>
        /// Backing field. Assign through loggedInUser to update analytics, or through
        /// setLoggedInUser to also persist and broadcast.
        /// </summary>
        private HoloUser _loggedInUser;


        [Obsolete("Use InstanceV2 instead to use injection logic")]
        public static UserManager Instance => Singleton.instance<UserManager>(true);


        /// <summary>
        /// Resolves the component through the injection container, passing caller on to
        /// IoC.injectComp.
        /// </summary>
        public static UserManager InstanceV2(object caller = null)
        {
            return IoC.injectComp<UserManager>(caller);
        }

        /// <summary>
        /// Lets a worker thread await the injected component.
        /// </summary>
        public static Task<UserManager> InstanceV2Async(object caller)
        {
            var cmp = new TaskCompletionSource<UserManager>();
            UserManager manager = null;
            // The lookup and the result are both set on the main thread, so the task completes
            // only once the manager has been looked up.
            MainThread.Invoke(() => { manager = IoC.injectComp<UserManager>(caller); cmp.SetResult(manager); });
            return cmp.Task;
        }


        /// <summary>
        /// Setting this updates analytics but neither writes to disk nor raises EVENT_USER_CHANGED.
        /// OnEnable relies on that to restore a user without rewriting its file.
        /// </summary>
        public HoloUser loggedInUser
        {
            get => _loggedInUser;

            set
            {
                _loggedInUser = value;
                updateUserInAnalytics(_loggedInUser);
            }
        }

        /// <summary>
        /// The one place that persists the user. A non-null user is written to userDetails.txt and
        /// gets a settings record, while null deletes that file, so the next OnEnable restores
        /// nobody.
        /// </summary>
        public void setLoggedInUser(HoloUser user)
        {
            loggedInUser = user;

            if (user != null)
            {
                user.saveToJsonFile(getUserDetailsJsonFile());
                saveUserSettings();
            }
            else
            {
                getUserDetailsJsonFile().aEx_delete();
            }


            // Raised on the next frame, with the value loggedInUser has at that time rather than
            // the argument.
            this.execOnNextFrame(() =>
            {
                EventBus.Broadcast(EVENT_USER_CHANGED, loggedInUser);
            }, 1);
        }

        /// <summary>
        /// Creates a default settings record only when none exists for this user id, and leaves
        /// existing settings untouched.
        /// </summary>
        public void saveUserSettings()
        {
            if (loggedInUser == null)
                return;

            var userSettingsManager = UserSettingsManager.instance();
            var settings = userSettingsManager.getUserSettings(loggedInUser.userId);
            if (settings == null)
            {
                settings = new UserSettings();
                settings.userId = loggedInUser.userId;
                userSettingsManager.saveUserSettings(settings);
            }
        }

        private FileX getUserDetailsJsonFile()
        {
            return getUserFolder().getChild("userDetails.txt");
        }

        /// <summary>
        /// Only a non-null user is sent, so clearing the user leaves the previous analytics
        /// identity in place. Custom dimension slot 1 and the global userId dimension both carry
        /// the user id.
        /// </summary>
        private void updateUserInAnalytics(HoloUser u)
        {
            if (u != null)
            {
                AnalyticsHelper.setLoggedInUser(u.userId, u.mailAddress, u.name);

                AnalyticsHelper.addAnalyticsCustomDimensions(1, u.userId);
                AnalyticsHelper.addGlobalDimensions("userId", u.userId);
            }
        }

        /// <summary>
        /// Prefab name handed to NativeLogin.showLoginScreen.
        /// </summary>
        public string loginScreenUIPrefabName = "LoginScreenUiV2";

        public string redirectUrlSchemeAfterLogin = "holo://";

        /// <summary>
        /// A user saved by an earlier session is loaded here. A broken file is only logged and
        /// leaves no user.
        /// </summary>
        public void OnEnable()
        {
            MainThread.getInstance(); //singleton must be loaded on main thread to able to run async stuff later on
            try
            {
                if (getUserDetailsJsonFile().isNotNullAndExists())
                {
                    loggedInUser = getUserDetailsJsonFile().loadJsonFile<HoloUser>();
                }
            }
            catch (Exception e)
            {
                Log.e(e);
            }
        }

        public async Task logoutV2(Action<bool> OnLoggedOut)
        {
            // Reports false without touching local state when no user is logged in or the
            // connectivity check fails; deviceOnlyLogout covers local clearing in that case. Local
            // data is removed only after the server answers with success.
            var proceed = isUserLoggedIn() && await InternetConnectionHelper.hasInternetV2(1.5f);
            
            if (!proceed)
            {
                OnLoggedOut?.InvokeIfNotNull(false);
                return;
            }
            
            // POST with an empty body; the value passed to SendV2 is the long wait described
            // inline.
            var postReq = UnityWebRequest.Post(Constants.secureURL + "/v1/auth/logout", "");
            postReq.SendV2(61000).onSuccess<string>(resp => //backend takes a bit very long for some reason for this request, even if logout is completed, we need to give it that time to prevent such errors
            {                
                setLoggedInUser(null);
                getUserFolder().delete(); //also delete local user stuff like user settings, currentFilepath etc. its a new user anyway now
                // Dropping every cookie removes JSESSIONID, so isUserLoggedIn reports false from
                // here on.
                HTTP.CookieJar.Instance.ClearCookies();
                OnLoggedOut?.InvokeIfNotNull(true);
                if (SystemHelper.isRunningInUnityEditor())
                {
                    // Editor-only check that asks the server whether a session survived and
                    // surfaces the exception through LogTaskErrors if it did.
                    throwExceptionIfUserIsStillLoggedIn().LogTaskErrors();
                }
            }).onErrorV2 = req =>
            {
                OnLoggedOut?.Invoke(false);
            };
        }

        /// <summary>
        /// An AuthorizationException is the expected answer after logout and is swallowed. Only a
        /// positive logged-in response raises.
        /// </summary>
        private static async Task throwExceptionIfUserIsStillLoggedIn()
        {
            try
            {
                var loggedInUserResp = await HoloRestHelper.getLoggedInUserV2();
                var isLoggedIn = loggedInUserResp.Key;
                var user = loggedInUserResp.Value.data;
                if (isLoggedIn)
                {
                    throw new Exception("User still logged in: " + user);
                }
            }
            catch (RestExceptions.AuthorizationException e)
            {
            }
        }

        /// <summary>
        /// A local user without the session cookie counts as logged out, but loggedInUser is not
        /// cleared here.
        /// </summary>
        public bool isUserLoggedIn()
        {
            var loggedIn = (loggedInUser != null);
            if (loggedIn && !HTTP.CookieJar.Instance.HasCookie(JSESSIONID))
            {
                Log.e("user was still logged in locally but JSESSIONID not found anymore (probably expired)");
                return false;
            }

            return loggedIn;
        }
        
        /// <summary>
        /// Builds the query string appended to the login page URL. For example, on Android with
        /// version "2.3.1 (il2cpp)" and a redirect set, it gives
        /// ?s=&lt;platform:product&gt;&amp;redirectUrl=&lt;escaped&gt;&amp;v=2.3.1&amp;os=andr. On
        /// iOS, &amp;hideRegistration=true follows s and the version is sent unchanged.
        /// </summary>
        public static string generateAllQueryParamsForLoginPageUrl(string redirectProtocoll)
        {
            var platformQueryParamOnSuccess = "?s=" + RestHelper.escapeString( Application.platform.ToString() + ":" + Application.productName); //on success, this call will redirect to holo-scheme url

            if (SystemHelper.is_iOS()) //disallow registration for apple due to mobile app guidelines (must provide delete button)
            {
                platformQueryParamOnSuccess += "&hideRegistration=true";
            }

            if (!redirectProtocoll.isNullOrEmpty())
            {
                platformQueryParamOnSuccess += "&redirectUrl=" + Uri.EscapeDataString(redirectProtocoll);
            }
            
            // A failure while reading or trimming the version is only logged, and the string built
            // so far is still returned without v and os.
            try
            {
                if (SystemHelper.isAndroid())
                {
                    var appVersion = Application.version;
                    if (appVersion.Contains("("))
                    {
                        appVersion = appVersion.Split('(').First().ToString().Trim(); //remove build platform infos like mono, il2cpp, arm, x64 and so on
                    }
                    else if (appVersion.CountContains(".") > 2)
                    {
                        appVersion = appVersion.Substring(0, ".");
                    }
                    
                    var appVersionQueryParam = "&v=" + appVersion;
                    
                    appVersionQueryParam += "&os=andr";
                    platformQueryParamOnSuccess += appVersionQueryParam;
                }
                else if (SystemHelper.is_iOS())
                {
                    var appVersionQueryParam = "&v=" + Application.version;
                    appVersionQueryParam += "&os=ios";
                    platformQueryParamOnSuccess += appVersionQueryParam;
                }
            }
            catch (Exception e)
            {
                Log.e("failed parsing appVersion" + e);
            }
            
            return platformQueryParamOnSuccess;
        }
        
        /// <summary>
        /// Throws at once when offline. Otherwise it shows the native login screen and completes
        /// with the user once onLoggedInDone reports success. A failed login throws from that
        /// callback instead of setting a result.
        /// </summary>
        public async Task<HoloUser> generateLoginUiV2(SimpleUiScreen ui, string loginPageUrl=null)
        {
            ProgressScreen.showProgress("generateLoginUi - hasInternet");
            var hasInternet = await InternetConnectionHelper.hasInternetV2();
            ProgressScreen.showProgress("generateLoginUi - hasInternet", 100);

            var taskResult = new TaskCompletionSource<HoloUser>();
            if (!hasInternet)
            {
                throw new Exception ("Can't generate user login ui, no internet!");
            }

            Action<bool, HoloUser> onLoggedInDone = (loginSuccessfully, newUser) =>
            {
                
                AnalyticsHelper.TrackEventV2("user", "login", AnalyticsEventsHelper.getEventProperties("success", loginSuccessfully));
                if (loginSuccessfully)
                {
                    setLoggedInUser(newUser);
                    taskResult.SetResult(newUser);
                       
                    return;
                }
                throw new Exception("Login was not successfully!");
            };

            // On a head-mounted display the screen is shown without the duplicate-screen check and
            // without the clipboard and intent listeners.
            if (VRHelper.IsHmd() && ui != null)
            {
                new NativeLogin().showLoginScreen(ui, getTitleFromAppId(), loginScreenUIPrefabName, onLoggedInDone);
            }
            else
            {
                // Refuses to open a second login screen while one is already current.
                var currentScreenAs = ui.getCurrentScreenAs<LoginScreenUI>();
                if (currentScreenAs != null)
                {
                    throw new Exception("No new logged in user because login screen already showing, will not trigger to show an additional instance of it!");
                }

                var loginUI = new NativeLogin().showLoginScreen(ui, getTitleFromAppId(), loginScreenUIPrefabName, onLoggedInDone);

                // A browser login arriving by intent or clipboard closes the native screen and
                // completes the same task. setLoggedInUser runs twice on this path, once in the
                // listener and once in onLoggedInDone.
                setupClipboardAndIntentListeners(user =>
                {
                    ui.cancelAndCloseScreenV2(loginUI);
                    onLoggedInDone(true, user);
                });
            }

            var loggedInUserV2 = await taskResult.Task;
            return loggedInUserV2;
        }

        /// <summary>
        /// Maps the application identifier to the login screen title, with a generic title for any
        /// other identifier.
        /// </summary>
        private string getTitleFromAppId()
        {
            switch (Application.identifier)
            {
                case "com.zenterio.jobwalk":
                case "com.zenterio.jobwalkapp":
                    return "JobWalk";
                case "eu.zenterio.jobwalk":
                case "eu.torvanor.jobwalkapp":
                    return "JobWalk.EU";
                case "com.zenterio.holorevitplugin":
                    return "Zenterio Uploader";
                case "com.zenterio.holoviewer":
                    return "HoloViewer";
                default:
                    return "Zenterio Login";
            }
        }

        /// <summary>
        /// Full browser login URL: the configured login page plus the query string from
        /// generateAllQueryParamsForLoginPageUrl.
        /// </summary>
        public static string getLoginPageUrl(string redirectUrlSchemeAfterLogin)
        {
            return Constants.loginPageUrl + generateAllQueryParamsForLoginPageUrl(redirectUrlSchemeAfterLogin);
        }

        /**
         * first tries to obtain login directly (e.g. with JSESSIONID in clipboard, which will check what happened in browser and find cookie directly)
         * If cookie was not already available in clipboard, the login page will be opened in browser
         *
         */
        public async Task<bool> triggerDefaultLoginProcedureViaBrowser(string loginPageUrl, Action<HoloUser> loginSuccessCallback)
        {
            // In edit mode nothing is set up and false is returned.
            if (SystemHelper.isExecutingScriptInEditMode())
            {
                return false;
            }

            // Listeners are installed before the browser opens, and their success action is reused
            // to check intents already delivered. True means the browser was opened; false means
            // edit mode or a user was found in an existing intent.
            var loggedInUserWasTriggered = await checkCurrentIntentsForUsersJSession(setupClipboardAndIntentListeners(loginSuccessCallback));
            if (!loggedInUserWasTriggered)
            {
                ShareHelper.openUrl(loginPageUrl);
                return true;
            }

            return false;
        }

        /**
         * Clipboard will be monitored for JSESSIONID
         * Intent listener will be set up to see if we are comming back from browser login 
         */
        private Action<HoloUser> setupClipboardAndIntentListeners(Action<HoloUser> loginSuccessCallback)
        {
            // All listeners hang off one shared GameObject, so repeated setups reuse it, and a
            // successful login tears down every listener by destroying it.
            var tempLoginListenerGO = Singleton.aEx_GetOrAddGOSingleton("TempLoginListenerGO");
            var onLoginSuccessCalled = new Action<HoloUser>((user) =>
            {
                // checkItentForUsersJSession sends null for intents without a session id, and that
                // must not end listening.
                if (user == null)
                    return;
                
                EventBus.RemoveAllEventListeners(tempLoginListenerGO); //we are done anyway, clear all listeners on this go
                CoreUnityExtensions.aEx_destroy(tempLoginListenerGO, true);
                setLoggedInUser(user);
                loginSuccessCallback?.InvokeIfNotNull(user);
            });

            // iOS gets 1 and other platforms -1, passed to monitorSystemClipboard as
            // numberOfTries.
            var numberOfTries = SystemHelper.isIos() ? 1 : -1;
            addListenersForIntentAndClipboard(tempLoginListenerGO, numberOfTries, onLoginSuccessCalled);
            return onLoginSuccessCalled;
        }

        private void addListenersForIntentAndClipboard(GameObject tempLoginListenerGO, int numberOfTries, Action<HoloUser> onUserLoggedIn)
        {
            var intentFilter = IntentFilter.instance(); //enable intent listener for deep links

            if (!SystemHelper.isAndroid()) //clipboard watcher must be started before browser (much performance issues if not on ios)
            {
                new LoginViaClipboardWatcher(onUserLoggedIn)
                    .monitorSystemClipboard(tempLoginListenerGO, numberOfTries);
            }

            // Removing first keeps a single OnIntentFilter handler even when setup runs again. The
            // handler also removes itself, so only the first intent after setup is checked.
            EventBus.RemoveEventListener(tempLoginListenerGO, "OnIntentFilter");
            EventBus.AddEventListener<string>(tempLoginListenerGO, "OnIntentFilter", (intent) =>
            {
                EventBus.RemoveEventListener(tempLoginListenerGO, "OnIntentFilter");
                checkItentForUsersJSession(intent, onUserLoggedIn).LogTaskErrors();
            });
        }

        /// <summary>
        /// Checks intents already delivered to the app in order and stops at the first that yields
        /// a session. A null list means there are none.
        /// </summary>
        public static async Task<bool> checkCurrentIntentsForUsersJSession(Action<HoloUser> onUserLoggedIn)
        {
            var intents = IntentFilter.instance().getCurrentIntents();
            if (intents == null)
                return false;


            foreach (var intent in intents)
            {
                var loggedIn = await checkItentForUsersJSession(intent, onUserLoggedIn);
                if (loggedIn)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only input containing jsession= counts: its query value is stored as cookies, the server
        /// is asked for the user, and the callback receives that user. Anything else, including
        /// null or empty input, passes null to the callback and returns false. A deep link ending
        /// in ?jsession=abc returns true, while an empty value returns false.
        /// </summary>
        public static async Task<bool> checkItentForUsersJSession(string possibleIntent, Action<HoloUser> onUserLoggedIn)
        {
            if (possibleIntent.isNotNullAndNotEmpty() && possibleIntent.Contains("jsession="))
            {
                var queryParams = new Uri(possibleIntent).getQueryParams();
                var jsession = queryParams["jsession"];
                addJsessionCookie(jsession);
                var resp = (await HoloRestHelper.getLoggedInUserV2()); //must be a valid session because we just logged in, so throw Exceptions if not
                onUserLoggedIn?.InvokeIfNotNull(resp.Value.data);
                return jsession.isNotNullOrEmpty();
            }
            else
            {
                onUserLoggedIn?.InvokeIfNotNull(null);
                return false;
            }
        }

        /// <summary>
        /// Same cookie-then-query sequence for a session id obtained elsewhere. It returns the
        /// server's user without setting it locally.
        /// </summary>
        public  async Task<HoloUser> addJsessionCookieAndReturnLoggedInUser(string jsession)
        {
            addJsessionCookie(jsession);
            var resp = await HoloRestHelper.getLoggedInUserV2();
            return resp.Value.data;
        }

        /// <summary>
        /// The same session id is stored for the base domain and for the API and app subdomains, so
        /// requests to any of them carry it.
        /// </summary>
        public static void addJsessionCookie(string jsessionString)
        {
            CookieJar.Instance.SetCookie(new Cookie("JSESSIONID=" + jsessionString + "; path=/; domain=" + Constants.domainName));
            CookieJar.Instance.SetCookie(
                new Cookie("JSESSIONID=" + jsessionString + "; path=/; domain=" + Constants.apiSubdomain + Constants.domainName));
            CookieJar.Instance.SetCookie(
                new Cookie("JSESSIONID=" + jsessionString + "; path=/; domain=" + Constants.appSubdomain + Constants.domainName));
        }


        /// <summary>
        /// With a local user and a connection, the server decides. A confirmed user replaces the
        /// local one, an unconfirmed or unauthorized session clears it and shows the login UI, and
        /// any other failure clears it and throws. Offline, the local user is kept and re-broadcast
        /// before throwing. Without a local user, the login UI is shown directly.
        /// </summary>
        public async Task<HoloUser> getLoggedInUserAndShowLoginScreenIfNotLoggedIn(SimpleUiScreen ui)
        {
            HoloUser user;
            if (loggedInUser != null)
            {
                if (await InternetConnectionHelper.hasInternetV2())
                {
                    try
                    {
                        var resp = await HoloRestHelper.getLoggedInUserV2();
                        var isLoggedIn = resp.Key;
                        var t = resp.Value;
                        if (isLoggedIn)
                        {
                            try
                            {
                                setLoggedInUser(t.data);
                            }
                            catch (SystemException e)
                            {
                                throw Log.e("Unable to set logged in user! Error: " + e.Message);
                            }

                            return t.data;
                        }
                        else
                        {
                            //not logged in anymore, generate login
                            setLoggedInUser(null);
                            // Assigns through the property, so analytics sees the new user;
                            // generateLoginUiV2 has already persisted it through setLoggedInUser.
                            loggedInUser = await generateLoginUiV2(ui);
                            return loggedInUser;
                        }
                    }
                    catch (RestExceptions.AuthorizationException e)
                    {
                        setLoggedInUser(null);
                        return await generateLoginUiV2(ui);
                    }
                    catch (Exception e)
                    {
                        setLoggedInUser(null);
                        throw Log.e("Unable to set logged in user and show login screen! " + e.Message);
                    }
                }
                else
                {
                    setLoggedInUser(loggedInUser); //try reset user to trigger event and set in analytics, etc
                    Toast.show(Tex.t("Please connect to the internet!"));
                    throw new Exception("No internet connection! Not able to get logged in user.");
                }
            }
            else
            {
                user = await generateLoginUiV2(ui);
            }

            return user;
        }


        /// <summary>
        /// Creates the user folder under persistentDataPath on first access, so callers can write
        /// into it directly. After a logout deletes it, the next call recreates it.
        /// </summary>
        private static FileX getUserFolder()
        {
            var userFolder = new FileX(Application.persistentDataPath).getChild("user");
            if (!userFolder.exists)
            {
                userFolder.createDir();
            }

            return userFolder;
        }


        [Obsolete(
            "Do not use! Instead use paged recent-projects requests via RestV2ProjectsRoute.RecentProjectsList", true)]
        public void getUserProjects(Action<List<Project>> onListLoaded)
        {
            ProgressScreen.showProgress(projectLoadProcessId);


            // Offline, the cached projectList.txt is returned. That cache is written from the
            // shared-projects response only.
            var isOffline = Application.internetReachability == NetworkReachability.NotReachable;

            if (isOffline)
            {
                var projectList = getUserFolder().getChild("projectList.txt");
                if (projectList.exists)
                {
                    onListLoaded(projectList.loadJsonFile<List<Project>>());
                }
                else
                {
                    Log.e("getUserProjects was called offline and no project list available");
                    onListLoaded(null);
                }

                ProgressScreen.showProgress(projectLoadProcessId, 100);
            }
            else
            {
                // Online, the user's own and shared lists are requested one after the other, and
                // shared projects come first in the combined list. The progress end is signalled
                // once the second request is issued, not when it returns.
                new Rest(60_000)
                        .get<HoloProjectList>(Constants.secureURL + "/v2/projects", (projectResponse) =>
                        {
                            new Rest(60_000).get<HoloProjectList>(Constants.secureURL + "/v2/projects/shared",
                                projectResponseShared =>
                                {
                                    var allProjects = new List<Project>();
                                    // When neither response carries data, the session is treated
                                    // as invalid: logout runs and the caller gets null.
                                    if (projectResponse.data == null && projectResponseShared.data == null)
                                    {
                                        logoutV2(onLoggedOut => { onListLoaded(null); });
                                        return;
                                    }

                                    if (projectResponseShared.data != null)
                                    {
                                        allProjects.AddRange(projectResponseShared.data);
                                    }

                                    if (projectResponse.data != null)
                                    {
                                        allProjects.AddRange(projectResponse.data);
                                    }

                                    projectResponseShared.data.saveToJsonFile(
                                        getUserFolder().getChild("projectList.txt"));
                                    onListLoaded(allProjects);
                                });
                            ProgressScreen.showProgress(projectLoadProcessId, 100);
                        })
                        .setOnError((e) =>
                        {
                            Log.e(e);
                            onListLoaded(null);
                        });
            }
        }

        public string getJsessionFromCookie()
        {
            // Reads the JSESSIONID stored for the base domain at path /, the first of the three
            // cookies addJsessionCookie sets.
            var rawValue = CookieJar.Instance.GetCookie(JSESSIONID, new CookieAccessInfo(Constants.domainName, "/"));

            return rawValue.value;
        }


        /**
         * logs out user without invoking server logout request.
         * always throw away all user related data, only local data
         * in this case no network is not available or user is already loged out by browser
         */
        internal void deviceOnlyLogout()
        {
            // Unlike logoutV2, cookies are left in the jar.
            setLoggedInUser(null);
            getUserFolder().aEx_delete();
        }

        /// <summary>
        /// Broadcast by setLoggedInUser with the current user, or null after logout.
        /// </summary>
        public static string EVENT_USER_CHANGED = "event_user_changed";

        /// <summary>
        /// Callback form of getLoggedInUserAndShowLoginScreenIfNotLoggedIn: onLoggedIn gets the user
        /// on the main thread once one is logged in.
        /// </summary>
        public void getLoggedInUser(SimpleUiScreen ui, Action<HoloUser> onLoggedIn)
        {
            getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui).ContinueWith(task =>
            {
                // Any failure, including a failed login, is only logged, and onLoggedIn is not
                // called.
                if (task.IsFaulted)
                {
                    Log.e(task.Exception);
                    return;
                }
                // The continuation may run off the main thread, so the callback is marshalled back
                // through MainThread.InvokeAsync.
                MainThread.InvokeAsync(() => onLoggedIn(task.Result));
            });
        }
    }
}
