/*
 * Stores each user's settings as JSON in PlayerPrefs under the userId as the key. Per-project
 * settings live in a dictionary inside those settings, keyed by userId_projectId. Every get reads
 * and deserializes the stored JSON again, and every set reads, changes and writes back the whole
 * settings object, so callers never share one in-memory copy.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;
using CaldaDor.DataModel;

namespace UcHoloplayer.Controller
{
    // singleton which manages the UserSettings
    public class UserSettingsManager : MonoBehaviour
    {
        public static UserSettingsManager instance(bool createIfNull = true)
        {
            return Singleton.instance<UserSettingsManager>(createIfNull);
        }
        
        /// <summary>
        /// PlayerPrefs.Save writes the pending values to disk straight away.
        /// </summary>
        public void saveUserSettings( UserSettings userSettings )
        {
            string json = IO.newDefaultJsonWriter().Write(userSettings);
            PlayerPrefs.SetString(userSettings.userId, json);
            PlayerPrefs.Save();
        }

        public UserSettings getUserSettings(string userId)
        {
            string json = PlayerPrefs.GetString(userId);
            return IO.newDefaultJsonReader().Read<UserSettings>(json);
        }

        /// <summary>
        /// Returns null when userId is empty, when no settings or project dictionary exist, or when
        /// the project has no entry.
        /// </summary>
        public ProjectSettingsForUser getProjectSettingsForUser(string userId, Project proj)
        {
            if (userId.isNullOrEmpty())
            {
                return null;
            }
            UserSettings settings = getUserSettings(userId);
            if (settings == null || settings.projectSettings == null)
            {
                return null;
            }

            string projKey = getProjectSettingsKey(proj, userId);
            if ( settings.projectSettings.ContainsKey(projKey) )
            {
                return settings.projectSettings[projKey];
            }
            return null;
        }

        /// <summary>
        /// If no settings are stored yet, new UserSettings are created for this user. AddOrReplace
        /// overwrites any earlier entry for the same project.
        /// </summary>
        public void setProjectSettingsForUser(string userId, Project proj, ProjectSettingsForUser projectSettings)
        {
            if (userId.isNullOrEmpty() || projectSettings == null || proj == null)
            {
                return; // nothing to save
            }

            UserSettings settings = getUserSettings(userId);
            if ( settings == null )
            {
                settings = new UserSettings();
                settings.userId = userId;
            }

            if ( settings.projectSettings == null )
            {
                settings.projectSettings = new Dictionary<string, ProjectSettingsForUser>();
            }

            settings.projectSettings.AddOrReplace(getProjectSettingsKey(proj, userId), projectSettings);
            saveUserSettings(settings);
        }

        /// <summary>
        /// For example, user "u1" and project id 42 give "u1_42".
        /// </summary>
        public static string getProjectSettingsKey(Project proj, string userId)
        {
            return userId + "_" + proj.id;
        }
    }
}
