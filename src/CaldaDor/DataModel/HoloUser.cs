/*
 * Models a user record and the response envelope around it, and answers feature and plan questions
 * from role strings. Role constants are grouped into static lists, one per feature or plan. Each
 * extension check hands one such list and one of the user's role lists (subscrRoles, activeRoles
 * or activated) to isInAllowedList. For a collaboration project that check ignores the user's own
 * roles: it requires write permission and then tests the project's featureRoles and creatorRoles.
 * Two users are equal when their userId matches.
 */
using System;
using System.Collections.Generic;
using CaldaDor.DataModel;
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace CaldaDor.DataModel
{
    /// <summary>
    /// Envelope around a user payload: data holds the HoloUser, and status, message and code
    /// describe the outcome; error_v2 replaces the obsolete error string with a finer-grained error
    /// type.
    /// </summary>
    [Serializable]
    public class HoloUserResponse
    {
        public const string CODE_UserEmailNotConfirmed = "UserEmailNotConfirmed";
        public string message;
        public string code;
        public string status;
        [Obsolete("Use error_v2 instead, which contains a more fine-grained error type")]
        public string error;
        
        public string error_v2;
        
        public HoloUser data;

    }


    /// <summary>
    /// Serializable user record; its role lists decide feature access through HoloUserExtensions,
    /// and equality and hashing rest on userId alone.
    /// </summary>
    [Serializable]
    public class HoloUser
    {
        public string phone;
        public Dictionary<string, object> mailConsents;
        public Dictionary<string, object> mailConsentTimestamps;
        public long userLeftPaidProjectCount;
        public int userRoles;
        public string mailAddress;
        public string name;
        public string userId;
        public string providerId;
        public string companyName;
        public string lastName;
        public string jobTitle;
        public int userPaidProjectCount;
        /// <summary>
        /// subscrRoles is obsolete, yet eight of the extension checks still pass it as the user's
        /// role list; isOnMultiSheetTrialPlan and hasCollabPlan pass activeRoles instead, and
        /// isInactiveUser reads both.
        /// </summary>
        [Obsolete("the server will now store the same information in the user.activeRoles field as well")]
        public List<string> subscrRoles;
        public List<string> activeRoles;
        public List<string> inactiveRoles;
        /// <summary>
        /// Role list read only by isTrialPlanJustActivated and isMultiSheetPlanJustActivated.
        /// </summary>
        public List<string> activated;
        public List<string> industrieFocuses;
        public string profileImageUrl;
        /// <summary>
        /// Raw number behind getAccountCreationDate; read it through that getter.
        /// </summary>
        [Obsolete("Use getter instead")]
        public long accountCreationDate;
        public string companyUrl;
        public string fueFlags;
        public long sqrftLeft;
        public long sqrftTotal;
        public long sqrftUsed;
        public long defaultProjectCount;
        public bool newsletterSubscribed;
        public bool haveCamera;
        public bool providerPending;
        public string howFound;
        public MailConsentSettings mailConsentSettings;

        public class MailConsentSettings{
            public Newsletter newsletter;
            public object newsletterOptInCheckbox;
            public Promotional promotional;


            public class Newsletter
            {
            }

            public class Promotional
            {
            }

        }

        /// <summary>
        /// These role strings are what the user's role lists and a project's featureRoles and
        /// creatorRoles hold; the static lists below group them per feature or plan.
        /// </summary>
        public const string TRIAL_USER = "user_role_trial";
        public const string INACTIVE_USER = "user_role_inactive";
        public const string BASIC_USER = "user_role_basic";
        public const string REAL_ESTATE_USER = "user_role_real_estate";
        public const string CONSTRUCTION_USER = "user_role_construction";
        public const string STARTER_USER = "user_role_starter";
        public const string PRO_USER = "user_role_pro";
        public const string BUSINESS_USER = "user_role_business";
        public const string BUSINESS_PLUS_USER = "user_role_business_plus";
        public static List<string> ZenterioUserRole = new List<string> { PRO_USER, BUSINESS_USER, BUSINESS_PLUS_USER };

        public const string TRIAL_USER_MULTI_SHEET = "user_role_feat_floorplan_multi";

        public const string FIELDMANAGER_USER_FEATURE = "user_role_feat_fm";
        public const string FIELDMANAGER_USER = "user_role_fm";
        public const string FEATURE_SPEEDMODE = "ft_speed_mode";
        public const string FEATURE_IMAGE_2D = "ft_image_2d";
        public const string FIELDMANAGER_USER_TRIAL = "user_role_fm_trial";

        /// <summary>
        /// Each allowed list is matched by hasAtLeastOneAllowedRole, so one shared role is enough.
        /// CONSTRUCTION_USER appears in the unlisted, private, measurement, time-travel and
        /// multi-floorplan lists, while among the checks PRO_USER only unlocks unlisted projects
        /// and counts as an old plan.
        /// </summary>
        public static List<string> allowedRolesUnlisted = new List<string>() { TRIAL_USER, REAL_ESTATE_USER, CONSTRUCTION_USER, PRO_USER, BUSINESS_USER, BUSINESS_PLUS_USER, FIELDMANAGER_USER_FEATURE, FIELDMANAGER_USER, FIELDMANAGER_USER_TRIAL };
        public static List<string> allowedRolesPrivateFeature = new List<string>() { TRIAL_USER, CONSTRUCTION_USER, BUSINESS_USER, BUSINESS_PLUS_USER, FIELDMANAGER_USER_FEATURE, FIELDMANAGER_USER, FIELDMANAGER_USER_TRIAL };
        public static List<string> allowedRolesMeasurement = new List<string>() { TRIAL_USER, CONSTRUCTION_USER, FIELDMANAGER_USER_FEATURE, FIELDMANAGER_USER, FIELDMANAGER_USER_TRIAL };
        public static List<string> allowedRolesTimeTravel = new List<string>() { TRIAL_USER, CONSTRUCTION_USER, FIELDMANAGER_USER_FEATURE, FIELDMANAGER_USER, FIELDMANAGER_USER_TRIAL };
        /// <summary>
        /// Speed mode is granted only by the FEATURE_SPEEDMODE string, not by any plan role.
        /// </summary>
        public static List<string> allowedRolesSpeedMode = new List<string>() { FEATURE_SPEEDMODE };
        public static List<string> allowedRolesMultiFloorplan = new List<string>() { TRIAL_USER_MULTI_SHEET, TRIAL_USER, REAL_ESTATE_USER, CONSTRUCTION_USER, FIELDMANAGER_USER_FEATURE, FIELDMANAGER_USER, FIELDMANAGER_USER_TRIAL };
        public static List<string> oldPlans = new List<string>() { STARTER_USER, BUSINESS_USER, BUSINESS_PLUS_USER, PRO_USER };
        // this tiral plan is different to the 14 day trial plan. Its a plan thats
        // available for everyone and a "sales" internal plan for partners.
        internal static List<string> trialPlan = new List<string>() { TRIAL_USER, FIELDMANAGER_USER_TRIAL};
        /// <summary>
        /// FIELDMANAGER_USER_TRIAL sits in both trialPlan and this list, so that one role satisfies
        /// either trial check and either just-activated check.
        /// </summary>
        internal static List<string> multiSheetTrialPlan = new List<string>() {TRIAL_USER_MULTI_SHEET, FIELDMANAGER_USER_TRIAL };
        /// <summary>
        /// Field-manager roles; hasCollabPlan matches them against activeRoles.
        /// </summary>
        internal static List<string> collaborationPlan = new List<string>() { FIELDMANAGER_USER_FEATURE, FIELDMANAGER_USER, FIELDMANAGER_USER_TRIAL };

        public override string ToString()
        {
            return "User " + name + "(userId=" + userId + ")";
        }

        /// <summary>
        /// Equal only to an object of exactly the same runtime type with the same userId; two users
        /// whose userId is null both compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            HoloUser u = (HoloUser)obj;
            return this.userId == u.userId;
        }
        /// <summary>
        /// Casting to object keeps the null checks from recursing into this operator. Null == null
        /// is true, null == user is false, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(HoloUser u1, HoloUser u2)
        {
            if ((object)u1 == null) return (object)u2 == null;
            return u1.Equals(u2);
        }
        public static bool operator !=(HoloUser u1, HoloUser u2)
        {
            if ((object)u1 == null) return (object)u2 != null;
            return !u1.Equals(u2);
        }
        /// <summary>
        /// Hashes userId so that hashing agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return userId.GetHashCode();
        }

        /// <summary>
        /// Forwards unchanged to unlistedAllowed.
        /// </summary>
        [Obsolete("use .unlistedAllowed() instead, all premium user roles can created unlisted projects, thats why this methods works")]
        public bool isAllowedToCreateUnlistedProjects(Project p)
        {
            return this.unlistedAllowed(p);
        }


        public DateTime getAccountCreationDate()
        {
            return DateTimeExtention.NewDateTimeFromUnixTimestamp(new DateTime(),this.accountCreationDate);
        }
    }

    /// <summary>
    /// All UserExtension methods are mostly deprecated, we only keep them in case we support other plans again
    /// we only enforce the collaboration plan
    /// </summary>
    public static class HoloUserExtensions
    {
        /// <summary>
        /// An empty or null allowed list yields false. For a collab project the passed userRoles
        /// are ignored: without write permission on p the answer is false; otherwise featureRoles
        /// and creatorRoles are merged and tested. Example: with featureRoles = [user_role_fm] and
        /// a writer who holds no roles, measurementAllowed is true. If p is null or not a collab
        /// project, the user's own list decides.
        /// </summary>
        private static bool isInAllowedList(this HoloUser user, List<string> allowedRolesForFeature, List<string> userRoles, Project p)
        {
            if (allowedRolesForFeature.isNullOrEmpty()) return false;
            if (p != null && p.isCollabProject())
            {
                if (!p.hasWritePermission(user))
                    return false;
                List<string> mergedChecklist = new List<string>();
                if (!p.featureRoles.isNullOrEmpty())
                {
                    mergedChecklist.AddRange(p.featureRoles);
                }
                if (!p.creatorRoles.isNullOrEmpty())
                {
                    mergedChecklist.AddRange(p.creatorRoles);
                }
                //check if the owner itself has the right to use the featurew
                return hasAtLeastOneAllowedRole(allowedRolesForFeature, mergedChecklist);
            }
            else
            {
                return hasAtLeastOneAllowedRole(allowedRolesForFeature, userRoles);
            }
        }

        /// <summary>
        /// Returns true as soon as any role in rolesToCheck is in the allowed list; null or empty
        /// rolesToCheck gives false, and duplicates make no difference.
        /// </summary>
        private static bool hasAtLeastOneAllowedRole(List<string> allowedRolesForFeature, List<string> rolesToCheck)
        {
            if (rolesToCheck.isNullOrEmpty())
            {
                return false;
            }
            foreach (string r in rolesToCheck)
            {
                if (allowedRolesForFeature.Contains(r))
                    return true;
            }

            return false;
        }



        /// <summary>
        /// Example: with subscrRoles = [user_role_pro] on a non-collab project, this returns true,
        /// while timetravelAllowed, measurementAllowed and privateProjAllowed return false because
        /// PRO_USER is missing from those lists.
        /// </summary>
        public static bool unlistedAllowed(this HoloUser user, Project p)
        {

            return user.isInAllowedList(HoloUser.allowedRolesUnlisted, user.subscrRoles, p);
        }

        public static bool timetravelAllowed(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.allowedRolesTimeTravel, user.subscrRoles, p);
        }

        public static bool multiFloorplanAllowed(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.allowedRolesMultiFloorplan, user.subscrRoles, p);
        }

        public static bool measurementAllowed(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.allowedRolesMeasurement, user.subscrRoles, p);
        }

        public static bool privateProjAllowed(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.allowedRolesPrivateFeature, user.subscrRoles, p);
        }

        public static bool speedModeAllowed(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.allowedRolesSpeedMode, user.subscrRoles, p);
        }


        public static bool isOldPlanUser(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.oldPlans, user.subscrRoles, p);
        }

        public static bool isOnTrial(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.trialPlan, user.subscrRoles, p);
        }

        /// <summary>
        /// Unlike the checks above, this reads activeRoles rather than the obsolete subscrRoles.
        /// </summary>
        public static bool isOnMultiSheetTrialPlan(this HoloUser user, Project p)
        {
            return user.isInAllowedList(HoloUser.multiSheetTrialPlan, user.activeRoles, p);
        }


        /// <summary>
        /// p defaults to null, which skips the collab branch and tests the activated list directly.
        /// </summary>
        public static bool isTrialPlanJustActivated(this HoloUser user,Project p=null)
        {
            //note no fallback to subscriptions here, we dont show the dialog this way if the user
            //is already on trial
            return user.isInAllowedList(HoloUser.trialPlan, user.activated,p);
        }

        public static bool isMultiSheetPlanJustActivated(this HoloUser user, Project p = null)
        {
            //note no fallback to subscriptions here, we dont show the dialog this way if the user
            //is already on trial
            return user.isInAllowedList(HoloUser.multiSheetTrialPlan, user.activated, p);
        }

        /**
         * this method checks for a null user,
         * it does this because we need to handle the user "inactive" differently than
         * the "not available thats why we need to return false 
         * when we check for basic user or something.
         */
        public static bool isInactiveUser(this HoloUser user)
        {
            // True only for a non-null user whose activeRoles and subscrRoles are both null or
            // empty; a user with roles only in subscrRoles counts as active.
            return user != null && user.activeRoles.isNullOrEmpty() && user.subscrRoles.isNullOrEmpty();

        }


        /// <summary>
        /// Passes a null project, so only the user's activeRoles are matched against
        /// collaborationPlan, never a project's roles.
        /// </summary>
        public static bool hasCollabPlan(this HoloUser user)
        {
            return user.isInAllowedList(HoloUser.collaborationPlan, user.activeRoles, null);
        }
    }
}
