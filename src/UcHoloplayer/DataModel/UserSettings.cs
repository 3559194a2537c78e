/*
 * Per-user settings: a user id and a map of per-project settings, each holding a project id and
 * the labels applied by default to new slides.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class UserSettings {
        [JsonProperty(Order = 1)]
        public string userId;

        [JsonProperty(Order = 2)]
        public Dictionary<string, ProjectSettingsForUser> projectSettings;
    }

    [Serializable]
    public class ProjectSettingsForUser {
        [JsonProperty(Order = 1)]
        public string projectId;

        [JsonProperty(Order = 2)]
        public List<Label> defaultUsedForNewSlides;
    }
}
