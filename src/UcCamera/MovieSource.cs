/*
 * Plays a MovieTexture as the AR background: on Start it hands the movie to
 * ARBackground.setBackgroundTexture and, if playOnStart is set, starts it with looping and an
 * audio track pitched to moviePlayingSpeed. OnEnable adds an AudioSource and, once per object, a
 * child RenderCam with a Camera and CameraCapture. The start, stop and pause methods do nothing
 * when the movie is missing or already in the target state.
 */
using System;
using UcCamera;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera {
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    [RequireComponent(typeof(ARBackground))]
    public class MovieSource : MonoBehaviour {
        public MovieTexture movieTexture = null;
        [Tooltip("Movie starts playing when the scene is loaded")]
        public bool playOnStart = true;
        public bool loopMovie = true;
        [Tooltip("How fast the movie is played\n0.5: half as fast, 2: twice as fast")]
        [Range(0, 10)]
        public float moviePlayingSpeed = 1.0f;

        /// <summary>
        /// Same lookup as ARBackground.instance: without creation it returns null when no AR
        /// background object exists.
        /// </summary>
        public static MovieSource instance(bool createIfNull) {
            if (createIfNull == false) {
                if (UserHead.hasArBackgroundCreated()) {
                    return UserHead.arBackground.GetComponent<MovieSource>();
                }
                return null;
            }

            return UserHead.arBackground.aEx_GetOrAddComponent<MovieSource>();
        }

        private void OnEnable() {
            gameObject.aEx_GetOrAddComponent<AudioSource>();

            // A child named RenderCam marks that setup already ran, so re-enabling does not add a
            // second capture camera.
            if (transform.Find("RenderCam") != null) {
                return;
            }
            var renderCam = new GameObject("RenderCam")
                {transform = {parent = transform}};

            renderCam.AddComponent<Camera>();
            renderCam.AddComponent<CameraCapture>();
        }

        private void Start() {
            this.initMovieBackground();
        }

        private void initMovieBackground() {
            ARBackground.instance(true).setBackgroundTexture(movieTexture as Texture);

            if (playOnStart) {
                this.startMoviewTextureIfNeeded();
            }
        }

        /// <summary>
        /// Only the audio pitch follows moviePlayingSpeed; the clip is reassigned and restarted on
        /// each call, and failures are only logged.
        /// </summary>
        private void applyMoviePlayingSpeed() {
            try {
                //one possibility adjust the sound pitch to the movie playing speed
                var audio = GetComponent<AudioSource>();
                audio.clip = this.movieTexture.audioClip;
                audio.pitch = moviePlayingSpeed;

                audio.Play();
            }
            catch (Exception e) {
                Log.e(e);
            }
        }

        public void startMoviewTextureIfNeeded() {
            // Starts only a movie that is ready and not already playing; otherwise the call does
            // nothing and can be repeated later.
            if (this.movieTexture != null && !movieTexture.isPlaying &&
                movieTexture.isReadyToPlay) {
                movieTexture.loop = this.loopMovie;
                movieTexture.Play();
                this.applyMoviePlayingSpeed();
            }
        }

        public void stopMovieTextureIfNeeded() {
            if (this.movieTexture != null && movieTexture.isPlaying) {
                movieTexture.Stop();
            }
        }

        public void pauseMovieTextureIfNeeded() {
            if (this.movieTexture != null && movieTexture.isPlaying) {
                movieTexture.Pause();
            }
        }
    }
}
