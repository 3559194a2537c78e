/*
 * Turns a node's position, rotation and scale keyframes into a looping GoKit tween flow on this
 * object's transform, and controls playback speed for all such flows at once.
 * createAnimationFromNode builds the flow and must run before Start plays it and OnDestroy
 * destroys it. The speed value is static and shared, and the static methods reach every flow
 * through the tween id 1 it gets at creation.
 */
using System;
using System.Collections.Generic;
using UcHoloplayer;
using UnityEngine;

public class HoloAnimation : MonoBehaviour {

    /// <summary>
    /// Negates the keyframe x when positions are built, mirroring that axis.
    /// </summary>
    private static float flipAxisFix = -1;
    /// <summary>
    /// Shared by every instance and kept at zero or above by setTimeScale.
    /// </summary>
    private static float timeScale = 1;

    private GoTweenFlow flow;

    public void Start() {
        flow.play();
    }

    public void OnDestroy() {
        flow.destroy();
    }

    public void createAnimationFromNode(Node n, float durationInSec) {
        // Iterations -1 lets the flow repeat, and id 1 is what applyToAllTweens looks up to change
        // speed.
        flow = new GoTweenFlow(new GoTweenCollectionConfig().setIterations(-1).setId(1));
        AnimationKeyFrames ankf = n.animationKeyFrames;
        if(ankf != null) {
            //position
            if(ankf.position.Count > 1) {
                GoTweenChain chainPosition = new GoTweenChain(new GoTweenCollectionConfig().setIterations(1));
                for(int i = 0 ; i < ankf.position.Count ; i++) {
                    Float4 animPos = ankf.position[i];
                    float l_durationInSec;
                    // Each tween lasts from the previous key's time to this one's, and the first
                    // lasts from time zero; times are in milliseconds, so keys at 0, 500 and 1500
                    // give 0, 0.5 and 1.0 seconds.
                    if(i == 0) {
                        l_durationInSec = ankf.position[0].t;
                    } else {
                        l_durationInSec = animPos.t - ankf.position[i - 1].t;
                    }
                    l_durationInSec = l_durationInSec / 1000;
                    // Zero or negative gaps, from a first key at zero or from out-of-order keys,
                    // are raised to Single.Epsilon so each tween keeps a positive duration.
                    if(l_durationInSec < Single.Epsilon) {
                        l_durationInSec = Single.Epsilon;
                    }
                    // A key of (2, 1, 0) with a node scale of 0.5 on each axis ends at (-1, 0.5,
                    // 0).
                    Vector3 position = new Vector3(flipAxisFix * animPos.x, animPos.y, animPos.z);
                    position.Scale(new Vector3(n.scale.x, n.scale.y, n.scale.z));
                    GoTween goTween = new GoTween(gameObject.transform,
                                                    l_durationInSec,
                                                    new GoTweenConfig().localPosition(position),
                                                    null);
                    chainPosition.append(goTween);
                }
                // All three chains are inserted at time zero, so the tracks play side by side
                // within one pass of the flow.
                flow.insert(0, chainPosition);
            }

            //rotation
            if(ankf.rotation.Count > 1) {
                GoTweenChain chainRotation = new GoTweenChain(new GoTweenCollectionConfig().setIterations(1));
                for(int i = 0 ; i < ankf.rotation.Count ; i++) {
                    Float4 animRot = ankf.rotation[i];
                    // Rotation keys go through the coordinate conversion instead of the x flip
                    // used for positions.
                    Quaternion wantedAnimValue = CoordSysConvMath.fromWebToUnityAnimQuat(animRot);
                    float l_durationInSec;
                    if(i == 0) {
                        l_durationInSec = ankf.rotation[0].t;
                    } else {
                        l_durationInSec = animRot.t - ankf.rotation[i - 1].t;
                    }
                    l_durationInSec = l_durationInSec / 1000;
                    if(l_durationInSec < Single.Epsilon) {
                        l_durationInSec = Single.Epsilon;
                    }
                    GoTween goTween = new GoTween(gameObject.transform,
                                                    l_durationInSec,
                                                    new GoTweenConfig().localRotation(wantedAnimValue),
                                                    null);
                    chainRotation.append(goTween);
                }
                flow.insert(0, chainRotation);
            }

            //scale
            if(ankf.scale.Count > 1) {
                GoTweenChain chainScale = new GoTweenChain(new GoTweenCollectionConfig().setIterations(1));
                for(int i = 0 ; i < ankf.scale.Count ; i++) {
                    Float4 animScale = ankf.scale[i];
                    Float4 wantedAnimValue = animScale;
                    float l_durationInSec;
                    if(i == 0) {
                        l_durationInSec = ankf.scale[0].t;
                    } else {
                        l_durationInSec = animScale.t - ankf.scale[i - 1].t;
                    }
                    l_durationInSec = l_durationInSec / 1000;
                    if(l_durationInSec < Single.Epsilon) {
                        l_durationInSec = Single.Epsilon;
                    }
                    // Unlike positions, scale keys are used as given, without the node scale.
                    Vector3 scale = new Vector3(wantedAnimValue.x, wantedAnimValue.y, wantedAnimValue.z);
                    GoTween goTween = new GoTween(gameObject.transform,
                                                    l_durationInSec,
                                                    new GoTweenConfig().scale(scale),
                                                    null);
                    chainScale.append(goTween);
                }
                flow.insert(0, chainScale);
            }
        }
    }

    /// <summary>
    /// Adds to the current shared speed, so a negative value slows playback; results below zero
    /// stop at zero.
    /// </summary>
    public static void changeAnimationTimeScaleBy(float value) {
        setTimeScale(timeScale + value);
    }

    /// <summary>
    /// Toggles between paused and normal speed; any speed other than zero becomes zero, so a tuned
    /// speed is not restored on the next toggle.
    /// </summary>
    public static void setAnimationOnOff() {
        if(timeScale != 0) {
            setTimeScale(0);
        } else {
            setTimeScale(1);
        }
    }

    public static void setTimeScale(float newTimeScale) {
        if(newTimeScale < 0) {
            newTimeScale = 0;
        }
        timeScale = newTimeScale;
        // Pushes the new speed to every tween registered with id 1.
        applyToAllTweens(flow => {
            flow.timeScale = timeScale;
        });
    }

    private static void applyToAllTweens(Action<AbstractGoTween> action) {
        List<AbstractGoTween> allTweens = Go.tweensWithId(1);
        if(allTweens != null) {
            allTweens.ForEach(action);
            return;
        }
        // Reached when Go reports no tweens with id 1; the speed is still stored in timeScale.
        Debug.LogWarning("No animations found, will ignore the triggered action " + action?.ToString());
    }
    
}
