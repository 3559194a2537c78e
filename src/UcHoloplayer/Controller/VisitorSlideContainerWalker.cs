/*
 * Walks the slide model depth first and hands each reached object to a single Func<object, bool>
 * visitor. The objects are the container, slides, markers, slice packs, floorplans, nodes and
 * their mergeable counterparts. Each visit overload combines the visitor's verdict on its own
 * object with the results from its children, and a false travels back up through every level to
 * end the walk. The mergeable overloads mirror the plain ones, but they read slideNodes instead of
 * slideNodesV2 and do not check whether children are loaded. Callers such as the URL fixer use the
 * boolean result both to act on elements and to abort.
 */
using UcHoloplayer.DataModel;
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;

namespace UcHoloplayer.Controller
{
    
    /*
     * Visitor which walks through SlideContainer and all referencing entities.
     * For each entity in container will call an external visitor, until this visitor returns false
     */
    public static class VisitorSlideContainerWalker
    {
        /// <summary>
        /// Visits parents before children. A false from the visitor stops the whole walk, including
        /// siblings. warnIfVisitIsStopped is only passed along.
        /// </summary>
        [Obsolete("Use more specific methods like slideContainer.collectAllLoadedSlidesRecursively() if possible!")]
        public static bool visit(this SlideContainer self, Func<object, bool> visitor, bool warnIfVisitIsStopped = true, bool visitTimeTravelSlides = true)
        {
            // The container is the first object the visitor sees, and a false here skips every
            // slide.
            bool shouldContinue = visitor(self);
            if (shouldContinue)
            {
                // self.slides is read without a null check, so it must not be null here.
                foreach (var slide in self.slides)
                {
                    if (!slide.visit(visitor, warnIfVisitIsStopped))
                    {
                        // A false from one slide's walk returns at once, so the slides after it
                        // are never visited.
                        return false;
                    }
                }
            }
            
            // Returns true only when the visitor accepted the container and every slide walk
            // returned true.
            return shouldContinue;
        }        
        
        public static bool visit(this SlideContainerMergeable self, Func<object, bool> visitor)
        {
            bool shouldContinue = visitor(self);
            if (shouldContinue)
            {
                // As in the plain overload, slides is iterated without a null check.
                foreach (var slide in self.slides)
                {
                    if (!slide.visit(visitor))
                    {
                        return false;
                    }
                }
            }
            return shouldContinue;
        }

        public static bool visit(this Slide self, Func<object, bool> visitor, bool warnIfVisitIsStopped = true, bool visitTimeTravelSlides = true)
        {
            bool shouldContinue = visitor(self);
            // The marker and floorplan are visited even after the slide's own visitor returned
            // false. Only the children are then skipped.
            shouldContinue &= (self.markerV3 == null) || self.markerV3.visit(visitor);
            // A compound &= always evaluates its right side, so the floorplan's visitor runs even
            // when the marker walk returned false. The floorplan itself goes straight to the
            // visitor and has no walk of its own. Example: if the slide gives true, the marker
            // gives false and the floorplan gives true, shouldContinue ends false and children are
            // skipped.
            shouldContinue &= (self.floorplanDetails == null) || visitor(self.floorplanDetails);

            // Only child slides already in memory are visited, so unloaded children are never
            // reached.
            if (shouldContinue && self.hasLoadedSlideNodes())
            {
                foreach (var slideNode in self.slideNodesV2)
                {
                    // Child slides are walked with default arguments, so the caller's
                    // warnIfVisitIsStopped is not passed down.
                    if (!slideNode.visit(visitor))
                    {
                        return false;
                    }
                }
            }

            // Nodes come after all child slides, and are never reached when a child slide stops
            // the walk.
            if (shouldContinue && !self.nodes.isNullOrEmpty())
            {
                foreach (var node in self.nodes)
                {
                    if (!node.visit(visitor))
                    {
                        return false;
                    }
                }
            }

            return shouldContinue;
        }
        
        public static bool visit(this SlideMergeable self, Func<object, bool> visitor, bool warnIfVisitIsStopped = true)
        {
            bool shouldContinue = visitor(self);
            shouldContinue &= (self.markerV3 == null) || self.markerV3.visit(visitor);
            shouldContinue &= (self.floorplanDetails == null) || visitor(self.floorplanDetails);

            // Unlike the Slide overload, any non-empty slideNodes list is walked, with no check
            // that the children are loaded.
            if (shouldContinue && !self.slideNodes.isNullOrEmpty())
            {
                foreach (var slideNode in self.slideNodes)
                {
                    if (!slideNode.visit(visitor))
                    {
                        return false;
                    }
                }
            }

            if (shouldContinue && !self.nodes.isNullOrEmpty())
            {
                foreach (var node in self.nodes)
                {
                    if (!node.visit(visitor))
                    {
                        return false;
                    }
                }
            }

            return shouldContinue;
        }

        /// <summary>
        /// Slices get only the visitor call, because they have no further children here.
        /// </summary>
        public static bool visit(this MarkerV3 self, Func<object, bool> visitor)
        {
            bool shouldContinue = visitor(self);

            // Slice packs are offered only when the visitor accepted the marker.
            if (shouldContinue && !self.slices.isNullOrEmpty())
            {
                foreach (var slicePack in self.slices)
                {
                    if (!visitor(slicePack))
                    {
                        // A false from a slice pack returns to the slide overload, where &= turns
                        // its shouldContinue false and stops the walk.
                        return false;
                    }
                }
            }
            return shouldContinue;
        }

        public static bool visit(this Node self, Func<object, bool> visitor)
        {
            bool shouldContinue = visitor(self);

            // Child nodes are visited in list order, and each one is fully walked before its next
            // sibling.
            if (shouldContinue && !self.nodes.isNullOrEmpty()) // recursive
            {
                foreach (var node in self.nodes)
                {
                    if (!node.visit(visitor))
                    {
                        return false;
                    }
                }
            }
            return shouldContinue;
        }
        
        public static bool visit(this NodeMergeable self, Func<object, bool> visitor)
        {
            bool shouldContinue = visitor(self);

            // Same recursion as the Node overload, applied to the mergeable node tree.
            if (shouldContinue && !self.nodes.isNullOrEmpty()) // recursive
            {
                foreach (var node in self.nodes)
                {
                    if (!node.visit(visitor))
                    {
                        return false;
                    }
                }
            }
            return shouldContinue;
        }

        /// <summary>
        /// Projects have no children in this walk.
        /// </summary>
        public static bool visit(this Project self, Func<object, bool> visitor)
        {
            return visitor(self);
        }
    }
}
