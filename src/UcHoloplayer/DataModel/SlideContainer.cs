/*
 * Root of a project's slide data: serialized settings, premium, labels, integrations, markers, dog
 * walks, markups and the slide list. Assigning the slide list stamps this container as parent on
 * every slide and loaded nested node. Once destroyed is set, reading slides or calling ToString
 * throws. A static queue of conversion actions is shared by all containers and is drained against
 * a project by execOpenConversionTasks.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UcHoloplayer.Util;
using UnityEngine;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class SlideContainer {
        public const string SLIDE_JSON_FILE = "slides.json";
        public const string BASE_JSON_FILE = "slides.baseversion.json";
        private static Queue<Action<Project>> conversionTaskList = new Queue<Action<Project>>();

        [JsonProperty(Order = 1)] public long containerCreationDate;

        [JsonProperty(Order = 2)] public Settings settings;

        [JsonProperty(Order = 3)] public Premium premium;

        [JsonProperty(Order = 4)] public Labels labels;

        [JsonProperty(Order = 5)] public Integrations integrations;

        [JsonProperty(Order = 6)] public string containerFileName;

        [Obsolete("not needed, because we broadcast events")]
        [JsonProperty(Order = 7)] public bool hasLocalChanges;

        [JsonProperty(Order = 8)] public LocationMarker locationMarker;

        [JsonProperty(Order = 9)] public DogWalkContainer dogWalkContainer;

        [JsonProperty(Order = 10)] public MarkupSlideContainer markups;

        [Obsolete("ask the osc api directly if the device is currently connected to a 360 cam")]
        [NonSerialized] public bool usingCam360 = true;

        public const string EVENT_WAS_SAVED_TO_JSON = "SlideContainer saved to json";

        [Obsolete("not yet broadcasted anywhere, use Project.EVENT_UPDATE for now to get notified for changes on either the SlideContainer or the Project", true)]
        public const string EVENT_UPDATE = "Update SlideContainer";

        private List<Slide> _slides;

        [JsonProperty(Order = 11)]
        public List<Slide> slides {
            get {
                this.checkIfDestroyed();
                return this._slides;
            }
            set {
                this._slides = value;
                this.assignParentToEachSlide(this._slides);
            }
        }

        /// <summary>
        /// Setting this makes later reads of slides and ToString throw; it is not serialized.
        /// </summary>
        [NonSerialized] public bool destroyed;

        public override string ToString() {
            this.checkIfDestroyed();
            return "SlideContainer createdAt=" + this.containerCreationDate;
        }

        /// <summary>
        /// Recurses into loaded child nodes and gives them this container as parent too, not the
        /// enclosing slide. Null entries are skipped, and a failure inside one slide's subtree is
        /// logged before the loop moves on. A null or empty list returns false.
        /// </summary>
        internal bool assignParentToEachSlide(List<Slide> slides) {
            if (slides.isNullOrEmpty()) return false;

            foreach (var slide in slides) {
                if (slide != null) {
                    slide.parent = this;
                    try {
                        if (slide.hasLoadedSlideNodes()) {
                            this.assignParentToEachSlide(slide.slideNodesV2);
                        }
                    } catch (Exception e) {
                        Log.e(e);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Any exception, including the one thrown for a destroyed container or a null slide list,
        /// is logged and the method answers true.
        /// </summary>
        public bool hasAnimations() {
            try {
                foreach (var slide in this.slides) {
                    if (slide.hasAnimations()) return true;
                }
                return false;
            } catch (Exception e) {
                Log.e(e);
            }
            return true;
        }

        /// <summary>
        /// Runs queued actions first in, first out until the queue is empty, so an action that
        /// enqueues another also sees it run in the same call. An action that throws stops the loop
        /// and leaves the rest queued.
        /// </summary>
        public static void execOpenConversionTasks(Project proj) {
            while (conversionTaskList.Count > 0) {
                conversionTaskList.Dequeue().Invoke(proj);
            }
        }

        private void checkIfDestroyed() {
            if (this.destroyed) throw Log.e("The slideContainer was destroyed but still used");
        }
    }
}
