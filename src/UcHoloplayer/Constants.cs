/*
 * Central table of limits, resource paths, colors, server routes and feature switches shared
 * across the player. Route strings are built by joining protocol, subdomain and domain constants,
 * then appending versioned paths. Three helper methods do the same for routes that need company or
 * group ids at runtime. Values declared const are folded into every caller when it compiles, so
 * changing one means rebuilding its users. The public static fields are set once when the class
 * initializes and can still be reassigned at runtime by any code.
 */
using UnityEngine;

namespace UcHoloplayer
{
    /// <summary>
    /// Only static and const members are declared, so an instance carries no state and everything
    /// is reached through the type name.
    /// </summary>
    public class Constants
    {
        //max amount of threads, which are allowed to download in parallel
        public const int maxParallelDownloadTasks = 5;
        //max amount of threads, which are allowed to process in parallel
        public const int maxParallelProcessTasks = 1;
        //max amount of threads, which are allowed to upload in parallel
        public const int maxParallelUploadTasks = 3;

        /// <summary>
        /// These are plain counts; nothing in this class checks them, so any limit must be applied
        /// by the code that reads them.
        /// </summary>
        public const int maxParallelCreatedBackgroundTasks = 750;
        public const int maxWaitingListCount = 100;

        /// <summary>
        /// Resource paths in this class are relative and carry no file extension; this one is a
        /// background path kept apart from the icon group below.
        /// </summary>
        public const string fallbackZenterioImage = "UcHoloplayer/backgrounds/Quadrat01";

        /* Folder Resources */
        public const string threeDModelFolder   = "UcHoloplayer/3dModels/";
        /// <summary>
        /// Folder entries end with a slash so a file name can be appended directly, for example
        /// iconsFolderYellow + "ic_file" equals the ic_file path declared further down.
        /// </summary>
        public const string iconsFolder         = "UcHoloplayer/Icons/";
        public const string iconsFolderYellow   = "UcHoloplayer/Icons/yellow/";
        public const string iconsFolderWhite    = "UcHoloplayer/Icons/white/";
        public const string defaultBackgroundFor3dUi = "UcHoloplayer/backgrounds/bg_1";

        public const string ic_stereoMode       = "UcHoloplayer/Icons/ic_mono_stereo";
        public const string ic_showCameraBackground = "UcHoloplayer/Icons/ic_ar_vr";
        public const string ic_ShowMarker       = "UcHoloplayer/Icons/ic_show_hide_marker";
        public const string ic_useSensors       = "UcHoloplayer/Icons/direction38";
        public const string ic_zenterioLogo  = "UcHoloplayer/Icons/ic_newHB";
        public const string ic_layers           = "UcHoloplayer/Icons/ic_layers";
        public const string ic_progress1        = "UcHoloplayer/Icons/yellow/ic_progress1";
        public const string ic_progress2        = "UcHoloplayer/Icons/yellow/ic_progress2";
        public const string ic_progress3        = "UcHoloplayer/Icons/yellow/ic_progress3";
        public const string ic_progress4        = "UcHoloplayer/Icons/yellow/ic_progress4";
        public const string ic_folder_up        = "UcHoloplayer/Icons/yellow/ic_folder_up";
        public const string ic_folder           = "UcHoloplayer/Icons/yellow/ic_folder";
        public const string ic_file             = "UcHoloplayer/Icons/yellow/ic_file";
        public const string ic_cloud_download   = "UcHoloplayer/Icons/yellow/ic_cloud_download";
        public const string ic_mouseDrag        = "UcHoloplayer/Icons/yellow/ic_mouseDrag";
        public const string ic_mouseClick       = "UcHoloplayer/Icons/yellow/ic_mouseClick";
        public const string ic_floorplan_treeUI = "UcHoloplayer/Icons/white/ic_tree_ui_sheet_arrow";
        public const string ic_floorplan_treeUI_empty = "UcHoloplayer/Icons/white/ic_tree_ui_sheet";
        public const string ic_slide_treeUI     = "UcHoloplayer/Icons/white/ic_tree_ui_scene";
        public const string ic_slide_treeUI_image2d = "UcHoloplayer/Icons/white/ic_scene_img2d";
        public const string ic_clock_treeUI     = "UcHoloplayer/Icons/white/ic_tree_ui_time";
        public const string ic_clock_treeUI_img2d = "UcHoloplayer/Icons/white/ic_clock_img2d";

        public const string ic_crop             = "UcHoloplayer/Icons/white/ic_crop";
        public const string ic_animation_faster = "UcHoloplayer/Icons/faster";
        public const string ic_animation_slower = "UcHoloplayer/Icons/slower";
        public const string ic_animation_startpause = "UcHoloplayer/Icons/pause";
        public const string ic_network_host     = "UcHoloplayer/Icons/network";
        public const string ic_network_mode     = "UcHoloplayer/Icons/connection";
        public const string ic_compass_north    = "UcHoloplayer/Icons/ic_compass_north";
        public const string ic_compass_calibration   = "UcHoloplayer/Icons/ic_compass_calibration";
        public const string ic_scene_back        = "UcHoloplayer/Icons/ic_scene_back";
        public const string ic_scene_next        = "UcHoloplayer/Icons/ic_scene_next";

        public const string ic_zenterio_white_logo = "UcHoloplayer/Icons/ic_logo-horizontal-transparent-white";
        /// <summary>
        /// Color is a struct built by a constructor call, so these cannot be const and are static
        /// fields instead; channels are 0-255 values scaled to the 0-1 range, e.g. 34/255 ≈ 0.133,
        /// 49/255 ≈ 0.192, 63/255 ≈ 0.247, with full alpha.
        /// </summary>
        public static Color darkBlue = new Color(34f / 255f, 49f / 255f, 63f / 255f, 1f);
        public static Color lightBlue = new Color(131f / 255f, 194f / 255f, 246f / 255f, 1f);



        /// <summary>
        /// These hex strings carry no leading '#', and the disabled one has eight digits with an
        /// alpha pair while the other two have six, so anything parsing them must accept both
        /// lengths.
        /// </summary>
        public const string defaultWaypointColor = "F4E83E";
        public const string waypointDisabledColor = "8C8C8CFF";
        public const string waypointDisabledColor_white = "FFFFFF";
        /// <summary>
        /// Calls ColorUtil.HexToColor once, when the class is first initialized; this string
        /// includes the '#' prefix, unlike the waypoint strings above.
        /// </summary>
        public static Color colorWaypointBlockSelected = ColorUtil.HexToColor("#39B2E7");
        public const string ic_hotspot_done            = "UcHoloplayer/Icons/white/ic_hotspot_check";
        public const string ic_hotspot                 = "UcHoloplayer/Icons/white/ic_hotspot";
        public const string ic_hotspotV2               = "UcHoloplayer/Icons/white/ic_waypoint";
        public const string ic_hotspotV2_1024               = "UcHoloplayer/Icons/white/ic_waypoint_1024";
        public const string ic_hotspot_new            = "UcHoloplayer/Icons/white/ic_waypoint_placed";
        public const string ic_hotspot_selected         = "UcHoloplayer/Icons/white/ic_waypoint_block_selected";
        public const string ic_hotspot_selected_1024 = "UcHoloplayer/Icons/white/ic_waypoint_block_selected_1024";
        public const string ic_hotspot_doneV2         = "UcHoloplayer/Icons/white/ic_waypoint_checked";
        public const string ic_hotspot_unselected_location_marker            = "UcHoloplayer/Icons/white/ic_white_unselected_360";
        public const string ic_hotspot_selected_location_marker              = "UcHoloplayer/Icons/white/ic_white_selected_360";
        public const string ic_hotspot_with_2d_img = "UcHoloplayer/Icons/white/ic_waypoint_2d_img";
        public const string ic_hotspot_with_2d_img_1024 = "UcHoloplayer/Icons/white/ic_waypoint_2d_img_1024";
        public const string ic_hotspot_2d_img_only = "UcHoloplayer/Icons/white/ic_2dImg_only";
        public const string ic_hotspot_2d_img_only_1024 = "UcHoloplayer/Icons/white/ic_2dImg_only_1024";

        public const string ic_2d_img_only = "UcHoloplayer/Icons/white/2d_photo_white_big";
        public const string ic_hotspot_dogwalk     = "UcHoloplayer/Icons/white/ic_waypoint_dogwalk";
        public const string ic_flag_white_howTo     = "UcHoloplayer/Icons/white/white_no stroke_project panel";
        public const string ic_hotspot_full           = "UcHoloplayer/Icons/hotspot_full";
        //time travel
        public const string ic_blue_clock              = "UcHoloplayer/Icons/ic_blue_clock";
        public const string ic_timetravel_white         = "UcHoloplayer/Icons/white/ic_timetravel_white";

        public const string ic_camera_white            = "UcHoloplayer/Icons/white/ic_camera";
        public const string ic_cloud_upload             = "UcHoloplayer/Icons/white/ic_cloud_upload_white";
        public const string ic_gdrive                   = "UcHoloplayer/Icons/white/ic_gdrive";
        public const string ic_logout                   = "UcHoloplayer/Icons/white/ic_logout";
        public const string ic_usb_download             = "UcHoloplayer/Icons/white/ic_usb_download";
        public const string ic_category                 = "UcHoloplayer/Icons/white/ic_category_icon";

        public const string ic_finger_cursor            = "UcHoloplayer/Icons/ic_finger_cursor";
        public const string ic_gmaps                    = "UcHoloplayer/Icons/white/ic_gmaps";
        public const string ic_captute_at_location      = "UcHoloplayer/Icons/white/ic_captute_at_location";
        public const string ic_flash_off_white          = "UcHoloplayer/Icons/white/ic_flash_off_white";
        public const string ic_flash_on_white           = "UcHoloplayer/Icons/white/ic_flash_on_white";
        public const string ic_exchange                 = "UcHoloplayer/Icons/white/ic_exchange";
        public const string ic_captute_button           = "UcHoloplayer/Icons/white/capture_button";
        public const string ic_captute_dogwalk          = "UcHoloplayer/Icons/white/ic_capture_dagwalk";
        public const string ic_fold                     = "UcHoloplayer/Icons/white/ic_fold";
        public const string ic_unfold                   = "UcHoloplayer/Icons/white/ic_unfold";

        /// <summary>
        /// The only path here rooted outside the UcHoloplayer resource folder.
        /// </summary>
        public const string IC_BLUE_ARROW               = "UcJobWalk/Icons/SpeedMode/ic_speedmode_user";

        /*********************************/

        public const string outerZenterioFolder = "ZenterioEu";
        /// <summary>
        /// The two folder names differ only by a suffix, and each is kept as its own constant so
        /// code can tell them apart.
        /// </summary>
        public const string incorrectOuterEuZenterioFolder = "Zenterio";

        /// <summary>
        /// Already includes '://', so joining it with a subdomain and domainName yields a full
        /// origin without extra separators.
        /// </summary>
        public const string protocol = "https://";
        public const string domainName = "capture-cloud.example";
        // !!!!!!!!-------ANALYTICS FLAG---------!!!!!!!!!!
        public const bool enableAnalytics = true;
        /**************************************************/
        public const string apiSubdomain = "core.api.";
        public const string appSubdomain = "app.";
        public const string loginSubdomain = "login.";
        public const string legacySubdomain = "files-legacy.";
        /// <summary>
        /// The origins below have no trailing slash, so every route appended to them starts with
        /// '/'; for example secureURL is protocol + apiSubdomain + domainName, and loginUrl appends
        /// /v1/auth/basicLogin to it.
        /// </summary>
        public const string secureAppURL = protocol + appSubdomain + domainName;
        public const string secureURL = protocol + apiSubdomain + domainName;
        public const string legacyURL = protocol + legacySubdomain + domainName;
        public const string loginURL = protocol + loginSubdomain + domainName;
        public const string loginPageUrlForExternalWebview = protocol + apiSubdomain + domainName + "/login";
        public const string loginPageUrl = protocol + apiSubdomain + domainName + "/user-module/#login";
        /// <summary>
        /// Written out in full rather than composed from secureAppURL, so changing domainName does
        /// not update it; a value appended directly becomes the p query parameter.
        /// </summary>
        public const string shareUrl = "https://app.capture-cloud.example/app/?p=";
        public static string supportEmail = "support-jobwalk@capture-cloud.example";
        /* Mail */
        [System.Obsolete("Use ShareHelper.sendMail(Constants.supportEmail..) instead")]
        public const string feedbackSendMail = Constants.secureURL + "/v2/server/sendMail";
        /// <summary>
        /// Routes that reference secureURL are folded at compile time into single string literals.
        /// </summary>
        public const string spotwalkMetricsMail = Constants.secureURL + "/v2/server/log/spotwalk";
        /*--------------------------------------------------------------*/
        /* project details */
        public const string projectDetailsUrl = Constants.secureURL + "/v2/projects/";
        /// <summary>
        /// Detail routes end with '/', so a project id can be appended directly after them.
        /// </summary>
        public const string projectDetailsUrlV3 = Constants.secureURL + "/v3/projects/";
        /// <summary>
        /// Marked obsolete without the error flag, so existing uses still compile but produce a
        /// warning.
        /// </summary>
        [System.Obsolete("Use paged version (projectsRecentUrl) instead")]
        public const string projectsUrl = secureURL + "/v2/projects";
        public const string projectsV3Url = secureURL + "/v3/projects";
        public const string projectsRecentUrl = secureURL + "/v2/projects/recent";
        public const string projectsSharedUrl = secureURL + "/v2/projects/shared";
        /// <summary>
        /// Each suffix starts with '/', so projectDetailsUrl + id + projectVersions gives
        /// .../v2/projects/{id}/versions with single separators.
        /// </summary>
        public const string projectBaseVersion = "/baseAndCurrentVersion";
        public const string projectVersions = "/versions";
        public const string projectPermission = "/permission";
        public const string projectNotification = "/notifications/send";

        /*------------------------------------*/
        /* redirect urls on windows */
        public const string windowsRedirectUrlSchemeForHoloPlayer = "holo";
        /// <summary>
        /// The same scheme as windowsRedirectUrlSchemeForHoloPlayer with '://' appended; keep the
        /// two in step if either changes.
        /// </summary>
        public const string loginRedirectUrlSchemeForHoloPlayer = "holo://";
        public const string loginRedirectUrlSchemeForJobwalkApp = "jobwalk://";
        /// <summary>
        /// Unlike the custom schemes above, desktop redirects use a plain-http loopback address on
        /// a fixed port.
        /// </summary>
        public const string loginRedirectUrlSchemeForDesktopApps = "http://localhost:8083";

        /*------------------------------------*/
        /* login info */
        public const string signedUrl = Constants.secureURL + "/v1/file/signedUrl";
        /// <summary>
        /// The v1 and v3 signed-URL routes differ in both the version and the path segment (file vs
        /// files).
        /// </summary>
        public const string signedUrlV3 = Constants.secureURL + "/v3/files/signedUrl";
        public const string loginUrl = Constants.secureURL + "/v1/auth/basicLogin";
        /// <summary>
        /// The true argument makes any reference to logoutUrl a compile error, so only logoutUrlV2
        /// can be used.
        /// </summary>
        [System.Obsolete("please use V2. this route will no longer exist", true)]
        public const string logoutUrl = Constants.secureURL + "/v1/users/logout";
        public const string logoutUrlV2 = Constants.secureURL + "/v1/auth/logout";
        public const string getLoggedInUserUrl = Constants.secureURL + "/v1/users/getLoggedInUser";
        public const string applyTrialURL = Constants.secureURL + "/v2/payments/applyTrial";
        /// <summary>
        /// Static, not const, because it calls a method; appendPremiumPostfix returns its input
        /// unchanged, so the result is protocol + apiSubdomain + domainName + "/pricing".
        /// </summary>
        public static string pricingPageUrl = protocol + apiSubdomain + domainName + appendPremiumPostfix("/pricing");
        /*------------------------------------*/

        /* archived projects */
        public const string archivedProjectsUrl = Constants.secureURL + "/v2/projects/archived";

        /* applogin (get JSESSIONID in cookie via token, then get projects from old jobwalk server) */
        public const string jsessionViaTokenUrl = Constants.secureURL + "/v2/service/token?s=sitestream";
        public const string loginViaToken = Constants.secureURL + "/v2/service/login";

        /* JWT Token (new!) */
        public const string jwtTokenUrl = Constants.secureURL + "/v3/auth/token";

        /* PROJECT/SCENE API v1 */
        public const string projectApi = protocol + "project.api.";
        /// <summary>
        /// Unlike the origins above, these hold only a scheme and subdomain, so domainName must
        /// still be appended; projectApiV2Route does that and adds /v1.
        /// </summary>
        public const string projectApiV2 = protocol + "v2.project.api.";
        public const string projectApiV2Route = protocol + "v2.project.api." + domainName + "/v1";
        public const string image2dBaseUrl = projectApi + domainName + "/v1/image2ds"; // Deprecated
        public const string image2dBulkUrl = projectApi + domainName + "/v1/image2ds/bulk"; // Deprecated
        public const string sectionUrl = projectApi + domainName + "/v1/sections";
        public const string projectV1Url = projectApi + domainName + "/v1/projects";

        /// <summary>
        /// Sits at the project API root rather than under /v1 like the neighbouring routes.
        /// </summary>
        public const string redeemJwtTokenUrl = projectApi + domainName + "/token/redeem";

        public const string loginViaSocialULR = loginURL + "/user-module/#login";
        public const string loginViaSSOULR = loginURL + "/user-module/#ssologin";
        public const string resetPasswordULR = secureURL + "/v1/auth/resetPw";
        public const string registerURL = loginURL + "/user-module#register";
        /// <summary>
        /// Has no trailing slash; the three methods below append '/' and the id themselves.
        /// </summary>
        public const string userCompanies = Constants.secureURL + "/v3/dashboard/company";

        /// <summary>
        /// Concatenates without escaping, so ids must already be path-safe; userGroups("42") yields
        /// secureURL + "/v3/dashboard/company/42/group", and a null id becomes empty, giving
        /// "company//group".
        /// </summary>
        public static string userGroups(string companyId)
        {
            return Constants.secureURL + "/v3/dashboard/company/" + companyId + "/group";
        }

        /// <summary>
        /// Same pattern with two ids: ("7", "3") gives .../company/7/group/3.
        /// </summary>
        public static string userGroupDetails(string companyId, string groupId)
        {
            return Constants.secureURL + "/v3/dashboard/company/" + companyId + "/group/" + groupId;
        }

        /// <summary>
        /// Built the same way as the two helpers above, ending in /subscription/usage instead of a
        /// group path.
        /// </summary>
        public static string userDashboardUsage(string companyID)
        {
            return Constants.secureURL + "/v3/dashboard/company/" + companyID + "/subscription/usage";
        }

        //Cloud config update URLs
        public const string holoVierwerUpdateUrl = "https://static.capture-global.example/downloads/holoViewerVersions.txt";
        /// <summary>
        /// The version text files live on hosts separate from the API origins, so they are full
        /// literals that domainName does not affect.
        /// </summary>
        public const string jobwalkUpdateUrl = "https://uploads.capture-global.example/apps/jobwalk_com/jobWalkVersions.txt";
        public const string revitUpdateUrl = "https://static.capture-global.example/downloads/revit_plugin/revitUploaderVersions.txt";
        public const string navisworksUpdateUrl = "https://static.capture-global.example/downloads/navisworks_plugin/navisworksUploaderVersions.txt";

        /// <summary>
        /// Like colorWaypointBlockSelected, this is evaluated once at static initialization.
        /// </summary>
        public static Color colorBgSelected = ColorUtil.HexToColor("#D7D7D7");

        /// <summary>
        /// Local storage names for one folder and two files; the folder has no trailing slash, so a
        /// separator must be added when combining them.
        /// </summary>
        public const string userFolder = "user";
        public const string userJsonFile = "userDetails.txt";
        public const string projectListJsonFile = "projectList.txt";

        public static string gotoSceneFileUrlFix = "https://files.capture-cloud.example/uploads-germany/c89319b2-a503-4082-ac9e-c14df54fd565";

        public static string holoViewerWin64InstallerUrl = "https://static.capture-global.example/downloads/win/HoloViewerEU_InstallerWin64.exe";
        public static string holoViewerWin32InstallerUrl = "https://static.capture-global.example/downloads/win/HoloViewerEU_InstallerWin32.exe";
        public static string holoViewerMacOSInstallerUrl = "https://static.capture-global.example/downloads/mac/HoloViewerEU_InstallerMac.dmg";

        public static string insta360FirmwareLink = "https://capture-links.example/insta360";
        public static string howToSiteStream = "https://capture-links.example/start360sitestream";
        public const string MARKER_UI_TAG = "MarkerUiTag";
        /// <summary>
        /// Same base as userCompanies but with a trailing slash, and static rather than const.
        /// </summary>
        public static string companyDashboard = Constants.secureURL + "/v3/dashboard/company/";

        public static string adminRouteUpdateProject = Constants.secureURL + "/v1/admin/updateProjectContent";

        public const string SITESTREAM_APP_SECRET = "YOUR_SITESTREAM_APP_SECRET";
        public const string SITESTREAM_APP_ID = "YOUR_SITESTREAM_APP_ID";

        public const string NO_EDIT_PERMISSION = "You don't have permission to edit this project";

        public static string jobwatcherPackageName = "com.zenterio.jobwatcher";

        //AlignmentHelper default camera caliberation values
        public const int MIN_FPS = 24;
        /// <summary>
        /// Upper bound paired with MIN_FPS above.
        /// </summary>
        public const int MAX_FPS = 60;
        public const int MIN_MEMORY = 600;

        public const bool hideMarkerImageWhenFound = true;
        /// <summary>
        /// Compile-time switches, so any branch testing them is fixed when the calling code
        /// compiles.
        /// </summary>
        public const bool useFilesizeForCaching = true;

        /// <summary>
        /// The extension has no leading dot.
        /// </summary>
        public const string holoZipExtension = "holo";

        #region 2DPhoto metric
        /// <summary>
        /// Height and width caps share the same value, 8192 (2^13).
        /// </summary>
        public const int IMAGE2D_MAX_HEIGHT = 8192;
        public const int IMAGE2D_MAX_WIDTH = 8192;
        #endregion

        /// <summary>
        /// Static, not const, so any code may overwrite these names at runtime.
        /// </summary>
        public static string LEFT_CAMERA_LAYER_NAME = "SplitViewCamLeft";
        public static string RIGHT_CAMERA_LAYER_NAME = "SplitViewCamRight";
        public static string BOTTOM_CAMERA_LAYER_NAME = "SplitViewCamBottom";
        public static string TOP_CAMERA_LAYER_NAME = "SplitViewCamTop";

        /// <summary>
        /// A mutable default; changing it at runtime affects every later reader.
        /// </summary>
        public static bool defaultValForImage2dEnabledInProject = true;

        /// <summary>
        /// A static int threshold; nothing in this class compares against it.
        /// </summary>
        public static int HUGE_PROJECT_MINIMUM_HOTSPOT_TOTAL = 500;
        /// <summary>
        /// Six-digit hex with no '#', the same form as defaultWaypointColor and unlike the
        /// '#'-prefixed strings passed to ColorUtil.HexToColor.
        /// </summary>
        public static string SPEEDMODE_ARROW_COLOUR = "33A1F1";

        /// <summary>
        /// Returns the argument unchanged, so pricingPageUrl gets no suffix; being private, it is
        /// reachable only from inside this class.
        /// </summary>
        static string appendPremiumPostfix(string urlTobeHanged)
        {
            return urlTobeHanged;
        }
    }
}
