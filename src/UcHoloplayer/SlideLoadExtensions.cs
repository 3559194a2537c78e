using System;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcHoloplayer {
    public static class SlideLoadExtensions {
        /// <summary>
        /// Starts downloading what the slide shows and building it in the scene under parentGo;
        /// the slide's createdSlideObject is set before this returns. A failure goes to onError.
        /// False when the load failed at once.
        /// </summary>
        public static bool loadSlide(this Slide slide, HoloConfig config, FileX projectFolder,
            Action<Exception> onError = null, GameObject parentGo = null) {
            var loading = slide.downloadSphereContentForEachSlideType(config, projectFolder, parentGo);
            reportFailure(loading, onError);
            return !loading.IsFaulted;
        }

        static async void reportFailure(Task loading, Action<Exception> onError) {
            try {
                await loading;
            }
            catch (Exception e) {
                onError.InvokeIfNotNull(e);
            }
        }
    }
}
