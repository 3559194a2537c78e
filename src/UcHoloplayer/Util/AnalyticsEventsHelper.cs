/*
 * Builds the property dictionaries and global dimensions that go with analytics events. Each
 * builder returns a new dictionary with fixed string keys for one kind of event. Project values go
 * to AnalyticsHelper as global dimensions and as Sentry ids. The private classifiers turn labels
 * and slides into type strings. getEventProperties_ProjectUpload merges another builder's output
 * into its own, so the keys of those two builders must stay distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;

namespace UcHoloplayer.Util
{
    public static class AnalyticsEventsHelper
    {
        /// <summary>
        /// These type strings are shared by the label classifier and both slide classifiers, so
        /// changing one changes the value reported by every event that uses it.
        /// </summary>
        private const string locationMarkerType = "locationMarker";
        private const string dogWalkMarkerType = "dogwalkMarker";
        private const string Photo2DType = "2DPhoto";
        private const string Sphere360Type = "360Sphere";

        /// <summary>
        /// Called as an extension on a project. It writes the project id, company id, area and
        /// project type as global dimensions and sets the same ids in Sentry. sqftUsed and
        /// projectType are passed as stored, while companyId is normalised first.
        /// </summary>
        public static void addProjectGlobalDimensions(this CaldaDor.DataModel.Project holoProj)
        {
            AnalyticsHelper.addGlobalDimensions("projectId", holoProj.id);
            // An empty company id is sent as null rather than an empty string.
            AnalyticsHelper.addGlobalDimensions("companyId", holoProj.companyId.isNullOrEmpty() ? null : holoProj.companyId);
            AnalyticsHelper.addGlobalDimensions("sqft", holoProj.sqftUsed);
            AnalyticsHelper.addGlobalDimensions("projectType", holoProj.projectType);
            AnalyticsHelper.setCompanyIdInSentry(holoProj.companyId.isNullOrEmpty() ? null : holoProj.companyId);
            AnalyticsHelper.setProjectIdInSentry(holoProj.id);
        }

        /// <summary>
        /// Generic single-entry builder; a null key makes Dictionary.Add throw
        /// ArgumentNullException.
        /// </summary>
        public static Dictionary<string, object> getEventProperties(string key, object value)
        {
            var dict = new Dictionary<string, object>();
            // Add throws on a duplicate key, so each builder here uses distinct keys.
            dict.Add(key, value);
            return dict;
        }

        /// <summary>
        /// Maps a label to one of four type strings. Names are compared exactly, including case.
        /// For example, a label named "Location Marker" whose type is "revit" gives
        /// "locationMarker", and a label that matches nothing gives "label".
        /// </summary>
        private static string getEventTypeForLabel(Label label)
        {
            // Checks run in this order by display name first, so a marker label is never reported
            // as rendering.
            if (label.name == "Location Marker")
            {
                return locationMarkerType;
            }
            else if (label.name == "SpotWalk Marker")
            {
                return dogWalkMarkerType;
            }
            else if (label.type == "navisworks" || label.type == "revit")
            {
                return "rendering";
            }
            else
            {
                return "label";
            }
        }

        /// <summary>
        /// "type" comes from getEventTypeForLabel, and "enabled" carries the filter's new checked
        /// state.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_CategoriesToggleFilter(Label label, bool isChecked)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("type", getEventTypeForLabel(label));
            dict.Add("enabled", isChecked);
            return dict;
        }

        /// <summary>
        /// The result has three keys: "from", plus "capturedVideos" and "capturedSheets", filled
        /// from the project's video sum and its count of sheets with captured videos.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_ProjectUpload(CaldaDor.DataModel.Project project, string from)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("from", from);
            // AddRange must not add keys that already exist, such as "from".
            dict.AddRange(AnalyticsEventsHelper.getEventProperties_CapturedVideos(project.GetVideoListSum(), project.GetAmountOfVideoCapturedSheets()));

            return dict;
        }

        public static Dictionary<string, object> getEventProperties_SelectLocation(Slide selectedSlide)
        {
            var dict = new Dictionary<string, object>();
            // The "type" value is a list because a slide can match several location types at once,
            // unlike getEventTypeForLocation, which returns only the first match.
            dict.Add("type", getEventTypeForLocation_Recursiv(selectedSlide));
            return dict;
        }

        /// <summary>
        /// returns every location type that applies to the slide
        /// </summary>
        private static List<string> getEventTypeForLocation_Recursiv(Slide slide)
        {
            // Each check is independent and the list follows the check order. A 360 slide that
            // also has a 2D image yields ["2DPhoto", "360Sphere"], and a slide matching nothing
            // yields an empty list.
            var list = new List<string>();

            if (slide.isLocationMarkerSlide()) list.Add(locationMarkerType);
            if (slide.isDogwalkMarkerSlide()) list.Add(dogWalkMarkerType);
            if (slide.hasImage2dExcludeNodes()) list.Add(Photo2DType);
            if (slide.is360Slide()) list.Add(Sphere360Type);

            return list;
        }


        /// <summary>
        /// isManualCapturing defaults to false, so callers that omit it report manualCapturing =
        /// false.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_CaptureLocation(bool newLocationCaptured, string typeOfLocation, bool isManualCapturing = false)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("isNew", newLocationCaptured);
            dict.Add("type", typeOfLocation);
            dict.Add("manualCapturing", isManualCapturing);
            return dict;
        }

        /// <summary>
        /// The first match wins, in the order location marker, dogwalk marker, 2D photo, 360. A
        /// slide that is both 2D and 360 is therefore reported as "2DPhoto", and a slide with no
        /// match gives "Unknown".
        /// </summary>
        private static string getEventTypeForLocation(Slide slide)
        {
            if (slide.isLocationMarkerSlide()) return locationMarkerType;

            if (slide.isDogwalkMarkerSlide()) return dogWalkMarkerType;

            if (slide.hasImage2dExcludeNodes()) return Photo2DType;


            if (slide.is360Slide()) return Sphere360Type;

            return "Unknown";
        }

        public static Dictionary<string, object> getEventProperties_ToggleAppSettings(bool enabled)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("enabled", enabled);
            return dict;
        }

        public static Dictionary<string, object> getEventProperties_ChangeIconSize(string size)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("value", size);
            return dict;
        }

        public static Dictionary<string, object> getEventProperties_addTypeFrom(string type, string from)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("type", type);
            dict.Add("from", from);
            return dict;
        }

        /// <summary>
        /// Each flag is stored under a key with the same name as the parameter, giving five boolean
        /// entries.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_editMarkup(bool wasAssigneeSet, bool wasAssignToMeSet, bool wasStatusSet, bool wasDateSet, bool wasCommentSet)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("wasAssigneeSet", wasAssigneeSet);
            dict.Add("wasAssignToMeSet", wasAssignToMeSet);
            dict.Add("wasStatusSet", wasStatusSet);
            dict.Add("wasDateSet", wasDateSet);
            dict.Add("wasCommentSet", wasCommentSet);
            return dict;
        }

        public static Dictionary<string, object> getEventProperties_toggleFocusMode(bool isFocus)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("isFocus", isFocus);
            return dict;
        }

        /// <summary>
        /// The counts are stored as given; getEventProperties_ProjectUpload fills them from the
        /// project.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_CapturedVideos(int amountOfAllLocalCapturedVideos, int amountOfCapturedSheets)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("capturedVideos", amountOfAllLocalCapturedVideos);
            dict.Add("capturedSheets", amountOfCapturedSheets);
            return dict;
        }

        public static Dictionary<string, object> getEventProperties_useDefault(bool useDefault)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("useDefault", useDefault);
            return dict;
        }

        /// <summary>
        /// Both strings are stored unchanged, so null values appear as null properties.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_IncompatibleHardware(string camera, string firmware)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("camera", camera);
            dict.Add("firmware", firmware);
            return dict;
        }
        /// <summary>
        /// fileSizeInMb is stored unchanged under the key "fileSizeInMB"; no unit conversion
        /// happens here.
        /// </summary>
        public static Dictionary<string, object> getEventProperties_FileSizeAndVideoLength(long fileSizeInMb, TimeSpan timeSpanVideoLength)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("fileSizeInMB", fileSizeInMb);
            // Length is reported in minutes rounded to two decimals, so 90 seconds gives 1.5.
            dict.Add("videoLength", Math.Round(timeSpanVideoLength.TotalMinutes, 2));
            return dict;
        }

        public static Dictionary<string, object> getEventProperties_processingStep(string processingStep)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("processingStep", processingStep);
            return dict;
        }

    }
}
