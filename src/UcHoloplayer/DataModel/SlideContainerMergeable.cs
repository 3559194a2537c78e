using System.Collections.Generic;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Root of the merge tree built from a SlideContainer: the container's fields and its top-level
    /// slides as SlideMergeables. MergeExtensions.merge merges three of them into the base one and
    /// MergeExtensions.finalizeSCMerge turns the result back into a SlideContainer.
    /// </summary>
    public class SlideContainerMergeable : IMergeableTreeRoot<long, SlideContainerMergeable, SlideMergeable>
    {
        public long containerCreationDate;
        public Settings settings;
        public Premium premium;
        public Labels labels;
        public Integrations integrations;
        public string containerFileName;
        public bool hasLocalChanges;
        public DogWalkContainer dogWalkContainer;
        public List<SlideMergeable> slides;
        internal bool destroyed;

        private List<long> slideOrder;
        private Dictionary<long, int> slideIndexMap;

        public SlideContainerMergeable(SlideContainer slideContainer)
        {
            containerCreationDate = slideContainer.containerCreationDate;
            settings = slideContainer.settings;
            premium = slideContainer.premium;
            labels = slideContainer.labels;
            integrations = slideContainer.integrations;
            containerFileName = slideContainer.containerFileName;
            hasLocalChanges = slideContainer.hasLocalChanges;
            dogWalkContainer = slideContainer.dogWalkContainer;

            slides = new List<SlideMergeable>();
            if (slideContainer.slides != null)
            {
                slideContainer.slides.removeAllNullEntries();
                foreach (Slide slide in slideContainer.slides)
                {
                    slides.Add(new SlideMergeable(slide, this, null));
                }
            }
        }

        /// <summary>
        /// Records the slide order before the merge, for the container and every slide below it.
        /// </summary>
        public void initializeSlideOrders()
        {
            slideOrder = MergeExtensions.sIdArrayFromTreeChildArray<long, SlideMergeable, SlideContainerMergeable>(slides);
            foreach (SlideMergeable slide in slides)
            {
                slide.initializeOrders();
            }
        }

        public List<long> getOriginalNodeOrder()
        {
            return slideOrder;
        }

        public List<SlideMergeable> getNodes()
        {
            return slides;
        }

        public void setNodes(List<SlideMergeable> newNodes)
        {
            slides = newNodes ?? new List<SlideMergeable>();
        }

        /// <summary>
        /// Adds a top-level slide at its place in the merged order.
        /// </summary>
        public void addNode(SlideMergeable newNode, Dictionary<long, int> order)
        {
            this.addSlide(newNode, order);
            newNode.parent = this;
            newNode.parentSlide = null;
        }

        public Dictionary<long, int> getNodeIndexMap()
        {
            return slideIndexMap;
        }

        /// <summary>
        /// The merged top-level order is also the one slides moved back to the top level use.
        /// </summary>
        public void setNodeIndexMap(Dictionary<long, int> map)
        {
            slideIndexMap = map;
            MergeManager.SlideContainerOrder = map;
        }
    }
}
