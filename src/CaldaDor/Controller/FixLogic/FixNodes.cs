/*
 * Repairs Node objects across a container or a single slide, walking every element with
 * time-travel slides included and passing each one cast to Node. Each walk shares one set of
 * modelGUIDs, so a node whose GUID was already seen gets a new id. Go-to-scene nodes without a
 * fileUrl receive a fixed URL, and markup objects get texSide -1 replaced by 2 and a missing GUID
 * filled in. The throwExceptions flag only controls logging here.
 */
namespace CaldaDor.Controller.FixLogic {
    using JetBrains.Annotations;
    using UcHoloplayer.Controller;
    using RenraVo.SimpleUi;
    using System.Collections.Generic;
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi.Util;
    using UcHoloplayer;

    public static class FixNodes {
        [System.Obsolete("Use slide.fixNodes() since not all slides are loaded at the beginning")]
        public static bool fixNodes(this SlideContainer self, bool throwExceptions = true) {
            var modelWasModified = false;
            // The set lives for one call, so duplicates are only detected within this walk.
            var uniqueNodeIds = new HashSet<string>();

            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    var node = elem as Node;
                    modelWasModified |= fixNode(node, uniqueNodeIds, throwExceptions);
                    return true;
                },
                visitTimeTravelSlides: true
            );
            return modelWasModified;
        }

        public static bool fixNodes(this Slide self, bool throwExceptions = true) {
            var modelWasModified = false;
            var uniqueNodeIds = new HashSet<string>();

            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    var node = elem as Node;
                    modelWasModified |= fixNode(node, uniqueNodeIds, throwExceptions);
                    return true;
                },
                visitTimeTravelSlides: true
            );
            return modelWasModified;
        }

        public static bool fixNode(
            [CanBeNull] this Node node,
            [NotNull] HashSet<string> uniqueNodeIds,
            bool throwExceptions
        ) {
            var modelWasModified = false;
            // HashSet.Add returns false for a GUID that is already present. The first node keeps
            // its id, and every later node carrying the same id is given a new one.
            if ( node != null && node.modelGUID != null && !uniqueNodeIds.Add(node.modelGUID) ) {
                node.modelGUID = Node.generateNewNodeId();
                // The new id is registered, so a later node carrying the same value is itself
                // treated as a duplicate.
                uniqueNodeIds.Add(node.modelGUID);
                modelWasModified = true;
            }

            if ( node != null && node.isGoToScene() && node.fileUrl.isNullOrEmpty() ) {
                if ( throwExceptions ) {
                    Log.e("Fixing missing Node.fileUrl for GoTo scene node");
                }

                node.fileUrl = Constants.gotoSceneFileUrlFix;
                modelWasModified = true;
            }

            if ( node.isMarkupObj() ) {
                if ( node.texSide == -1 ) {
                    if ( throwExceptions ) {
                        Log.e("node.texSide=-1 was switched to 2 (render both sides)");
                    }

                    // Example: a markup node with texSide -1 ends with texSide 2, which renders
                    // both sides.
                    node.texSide = 2;
                    modelWasModified = true;
                }

                if ( node.modelGUID == null ) {
                    // A markup node with no GUID gets a fresh System.Guid string.
                    node.modelGUID = System.Guid.NewGuid().ToString();
                    if ( throwExceptions ) {
                        Log.e("new node.modelGUID=" + node.modelGUID);
                    }

                    modelWasModified = true;
                }
            }

            return modelWasModified;
        }
    }
}
