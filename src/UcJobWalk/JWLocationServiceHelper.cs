/*
 * Holds the JobWalk module's shared constants: user-facing wait messages, an error color, the
 * floorplan file types accepted with their warning text, text and preview sizes, a default markup
 * color, and resource paths for icons, prefabs and link icons. Nothing here runs logic beyond
 * static initialization; callers read these values directly. JWConstants keeps UI values, while
 * JWResourceConsts keeps path strings.
 */
namespace UcJobWalk {
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi;
    using UnityEngine;

    public class JWConstants {
        /// <summary>
        /// The first message puts "\n\n" between its sentences to leave a blank line. Both messages
        /// are static fields, not readonly, so code can reassign them at runtime.
        /// </summary>
        internal static string GDrive_waitInternetInfo = "To gain access to your GoogleDrive please connect your smartphone to the internet.\n\nYou will then automatically be redirected to your GoogleDrive.";
        internal static string GDrive_waitConnectGDrive = "Please wait, trying to connect to GoogleDrive...";

        
        /// <summary>
        /// This initializer calls ColorUtil.HexToColor once, when JWConstants is first used; the
        /// result is stored as a Color rather than a hex string.
        /// </summary>
        internal static Color errorColor = ColorUtil.HexToColor("#ac0d20");


    



        /// <summary>
        /// Extensions are lowercase without a dot; a case-sensitive lookup would not match "JPG".
        /// </summary>
        public static System.Collections.Generic.HashSet<string> jobWalkFloorplanValidType =
            new System.Collections.Generic.HashSet<string>() {
                "jpg", "jpeg", "pdf", "png",
            };

        /// <summary>
        /// Lists the same four types as jobWalkFloorplanValidType; keep both in step.
        /// </summary>
        public const string jobWalkFloorplanUnsupportedTypeWarningText = "Supported image file: .jpeg, .jpg, .pdf, .png";
        
        /// <summary>
        /// These internal constants are visible only inside this assembly; imgPreviewSize is a
        /// float, while the two text sizes are ints.
        /// </summary>
        internal const int   textCaptionSize =  20;
        internal const int   textSubtextSize =  14;
        internal const float imgPreviewSize  = 200f;
        /// <summary>
        /// Unlike errorColor, this is kept as a hex string, so any caller needing a Color must
        /// convert it. As a public const, its value is copied into any assembly compiled against
        /// it, so changing it requires rebuilding those assemblies.
        /// </summary>
        public const  string markupDefaultColor = "#cb000f";   
    }

    /// <summary>
    /// Paths here are relative strings; most icon paths carry no file extension, unlike the link
    /// icon entries further down.
    /// </summary>
    public static class JWResourceConsts {
        /// <summary>
        /// These folder constants are not used by the paths below, which spell the folders out in
        /// full.
        /// </summary>
        const string jobWalksIconsFolder = "UcJobWalk/Icons/";

        const string jobWalksIconsFolderWhite = "UcJobWalk/Icons/white/";

        const string jobWalksPrefabsFolder = "UcJobWalk/Prefabs/";

        /// <summary>
        /// A constant's name does not always match its file name: ic_theta points to ic_theta_01,
        /// ic_theta_tablet to ic_theta_ipad, and ic_add to ic_add_green.
        /// </summary>
        public const string ic_camera_blue = "UcJobWalk/Icons/ic_camera_blue";
        public const string ic_pick_a_file = "UcJobWalk/Icons/ic_pick_a_file";
        public const string ic_theta = "UcJobWalk/Icons/ic_theta_01";
        public const string ic_theta_pc = "UcJobWalk/Icons/ic_theta_pc";
        public const string ic_theta_tablet = "UcJobWalk/Icons/ic_theta_ipad";
        public const string ic_or = "UcJobWalk/Icons/ic_or";
        public const string ic_waypoint = "UcJobWalk/Icons/ic_waypoint";
        public const string ic_theta_pc_full = "UcJobWalk/Icons/ic_connect_theta_computer";
        public const string ic_add = "UcJobWalk/Icons/ic_add_green";
        public const string ic_retake = "UcJobWalk/Icons/retake";
        public const string ic_folder_up = "UcJobWalk/Icons/folder-with-up-arrow";
        /// <summary>
        /// Note the white subfolder for this and some other icons.
        /// </summary>
        public const string ic_folder = "UcJobWalk/Icons/white/ic_folder";
        public const string ic_prev_folder = "UcJobWalk/Icons/white/ic_prev_folder";
        public const string ic_completed_tour = "UcJobWalk/Icons/ic_completed_tour";
        public const string ic_unfinished_tour = "UcJobWalk/Icons/ic_unfinished_tour";
        public const string ic_connectTheta = "UcJobWalk/Icons/ic_connectTheta";
        public const string ic_connectThetaS = "UcJobWalk/Icons/ic_connectThetaS";
        public const string ic_connectCamWiFi = "UcJobWalk/Icons/ic_connectCamWiFi";
        public const string ic_jwa_go_to_scene = "UcJobWalk/Icons/ic_jwa_go_to_scene";
        public const string ic_jwa_add_2d_image = "UcJobWalk/Icons/ic_jwa_add_2d_image";
        public const string ic_laststep_wifi = "UcJobWalk/Icons/ic_laststep_wifi_white";
        public const string ic_connectThetaNew = "UcJobWalk/Icons/ic_connectTheta_new";
        public const string ic_theta_waypoint_white = "UcJobWalk/Icons/ic_theta_waypoint_white";
        public const string ic_retake_circle = "UcJobWalk/Icons/white/ic_retakeImg_circle";
        public const string ic_gridline_white = "UcJobWalk/Icons/white/ic_grid";
        public const string ic_hdr_on = "UcJobWalk/Icons/ic_hdr_on";
        public const string ic_hdr_off = "UcJobWalk/Icons/ic_hdr_off";
        public const string ic_gotoSlide = "UcJobWalk/Icons/ic_gotoSlide";
        public const string ic_download_green = "UcJobWalk/Icons/ic_download_green_circle";
        public const string ic_library_books = "UcJobWalk/Icons/ic_library_books_white";
        public const string ic_dropbox = "UcJobWalk/Icons/white/ic_dropbox";
        public const string ic_jobwalkLogo = "UcJobWalk/Icons/white/ic_jobwalk_logo";
        /// <summary>
        /// This is the only prefab path here and sits under Prefabs; gridline sits directly under
        /// UcJobWalk rather than under Icons.
        /// </summary>
        public const string pr_linkSuggestion = "UcJobWalk/Prefabs/LinkSuggestion";
        public const string gridline = "UcJobWalk/gridline";

        /// <summary>
        /// Unlike the icon paths above, these include the .png extension.
        /// </summary>
        public const string pathForGotoSlideCommandIcons = "UcJobWalk/LinkIcon/ic_gotoSlide.png";
        /// <summary>
        /// These two are bare file names without a folder, so the caller must supply the directory
        /// they are combined with.
        /// </summary>
        public const string fileNameFor2dImageCommandIcons = "ic_showImage.png";
        public const string fileNameForMarkupIcons = "ic_markup.png";

        /// <summary>
        /// The three literals are joined at compile time, so the key stays a single const string.
        /// </summary>
        public const string actionObjectGotoIconBlobKey =
            "AMIfv97LnfGBDp73Xb2hHyp905SmmLQYje7V2RVeW-LaCA02tU_27UF19EX2IiZTvHSx68" +
            "riWadk3a6DYIsj3GsbdpAiSU9uKYgp6KcYfJ6zwk6iP2O1VTQHn26p3q7DYzVsfk01Gnx" +
            "rHNnWG2n9KpbnU9rW9cnq99QlYakxEQ7ANkKRgyFVgns";

        #region DogWalk

        /// <summary>
        /// The double slash is part of the path that the dog walk icon paths below are built on.
        /// </summary>
        const string dogWalkResources =
            "UcJobWalk//UI/Ui9DogWalk/Resources";

        /// <summary>
        /// Built with interpolation, so these are static fields, not constants.
        /// </summary>
        public static string ic_spot_sit =
            $"{dogWalkResources}/DogWalkBottomAssets/sit.png";

        /// <summary>
        /// Each of these dog walk paths is computed once during type initialization; for example,
        /// ic_spot_stay becomes "UcJobWalk//UI/Ui9DogWalk/Resources/DogWalkBottomAssets/stay.png".
        /// Because these are public static fields that are not readonly, other code could reassign
        /// them.
        /// </summary>
        public static string ic_spot_stay =
            $"{dogWalkResources}/DogWalkBottomAssets/stay.png";

        public static string ic_spot_walk =
            $"{dogWalkResources}/DogWalkBottomAssets/walk.png";

        public static string ic_spot_stairs =
            $"{dogWalkResources}/DogWalkBottomAssets/stairs.png";
        #endregion
    }
}
