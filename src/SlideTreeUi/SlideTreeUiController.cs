/*
 * Builds a slide tree from the SlideTreeUi prefab and keeps its selection in step with slide
 * navigation. loadAndSetupTreeUiPrefab stores the VirtualizingTreeView in treeView, attaches the
 * binding and expanding handlers and fills the tree with every slide. An enteredNewSlide event on
 * the prefab then calls setSelectedItem. Binding sets each row's name, icon, expander and button,
 * and expanding supplies a floorplan's child slides.
 */
using System;
using Battlehub.UIControls;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace SlideTreeUi
{
    public class SlideTreeUiController
    {
        /// <summary>
        /// Set by the caller; a row's button passes its bound Slide here.
        /// </summary>
        public Action<Slide> onSlideSelected;
        /// <summary>
        /// Assigned only in loadAndSetupTreeUiPrefab and read by setSelectedItem, so selection
        /// works only after the prefab is loaded.
        /// </summary>
        VirtualizingTreeView treeView;

        //Setup UI at once, no modification later on
        public GameObject loadAndSetupTreeUiPrefab(SlideContainer slideContainer)
        {
            var targetSlideTreeUi = IO.loadPrefab("SlideTreeUi", false);
            UiInjectionLinkMap uiInjectionLinkMap = targetSlideTreeUi.createUiInjectionLinkMap();
            treeView = uiInjectionLinkMap.getTargetComp<VirtualizingTreeView>("SlideTreeUi");
            treeView.AutoExpand = true;

            setupCallbacks(treeView);
                
            //Initially add all slides as items
            treeView.Items = slideContainer.slides;

            // Each enteredNewSlide event on this prefab moves the tree's selection to the entered
            // slide.
            targetSlideTreeUi.AddEventListener<Slide>( "enteredNewSlide", (Slide newSlide) =>
            {
                setSelectedItem(newSlide);
            });
            return targetSlideTreeUi;
        }

        public void setSelectedItem(Slide newSelectedSlide)
        {
            Slide parentFloorplan = newSelectedSlide.getParentFloorplan();
            Slide parentSlide = newSelectedSlide.getParentSlide();
            
            //For timetravel the parent Slide should be selected
            Slide newSelectedSlideAfterCheck = newSelectedSlide.isTimetravelChild() ? parentSlide : newSelectedSlide;

            //Try to select the new slide, if it doesn't exist, this will fail
            try
            {
                // Expanding the parent floorplan first puts a nested slide's row into the tree
                // before it is selected; a slide without a floorplan skips this step.
                if(parentFloorplan != null) treeView.Internal_Expand(parentFloorplan);
                // Any exception here, including one from treeView not yet being assigned, ends in
                // the catch and only reaches Log.e.
                treeView.SelectedItem = newSelectedSlideAfterCheck;
            }
            catch
            {
                //ok, slide not present, then for now, do nothing
                Log.e("failed to select an item");
            }
        }

        void setupCallbacks(VirtualizingTreeView treeView)
        {
            // Handlers are subscribed as method groups so that the cleanup below can remove the
            // same delegates.
            treeView.ItemDataBinding += OnItemDataBinding;
            treeView.SelectionChanged += OnSelectionChanged;
            treeView.ItemExpanding += OnItemExpanding;

            // Cleanup listeners once the tree view is destroyed
            treeView.gameObject.aEx_GetOrAddComponent<OnDestroyListener>().onDestroy = () =>
            {
                // Assigning onDestroy replaces any handler already on that OnDestroyListener, so
                // this cleanup is the one that runs for the tree's GameObject.
                treeView.ItemDataBinding -= OnItemDataBinding;
                treeView.SelectionChanged -= OnSelectionChanged;
                treeView.ItemExpanding -= OnItemExpanding;
            };
        }
        
        void OnItemDataBinding(object sender, VirtualizingTreeViewItemDataBindingArgs e)
        {
            if (e.Item is Slide slide)
            {
                var linkMap = e.ItemPresenter.createUiInjectionLinkMap();
                linkMap.setupText("SlideName",slide.slideName);
                
                //Is there a child that has children itself? Only if true or grand grand... child exists, show expander menu
                e.HasChildren = slide.slideNodesCount(false) > 0 && slide.isFloorplanSlide();
                
                // Icon choice: a floorplan hides the icon. A timetravel parent shows the
                // clock-with-2D icon when any 2D image exists, nodes included, and the time icon
                // otherwise. Any other slide shows the 2D photo icon when
                // hasJustImage2dExcludeNodes holds, the scene-with-2D icon when 2D images exist
                // but that check fails, and the plain scene icon when no 2D image exists.
                var slideIconImage = linkMap.getTargetComp<Image>("SlideIcon");
                
                //Hide icon for Floorplan
                if (slide.isFloorplanSlide())
                {
                    slideIconImage.gameObject.aEx_SetActive(false);
                }
                else
                {
                    slideIconImage.gameObject.aEx_SetActive(true);
                    
                    if (slide.isTimetravelParent())
                    {
                        if (slide.hasAtLeastOneImage2dIncludeNodes())
                        {
                            slideIconImage.sprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_clock_img2d");
                        }else {
                            slideIconImage.sprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_tree_ui_time");
                        }
                    } else {
                        
                        if (slide.hasAtLeastOneImage2dIncludeNodes())
                        {
                            //If slide only consists of 2d images, then show 2d icon
                            if (slide.hasJustImage2dExcludeNodes())
                            {
                                slideIconImage.sprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/2d_photo_white_big");
                            }
                            else
                            {
                                slideIconImage.sprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_scene_img2d");
                            }
                        }
                        else
                        {
                            slideIconImage.sprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_tree_ui_scene");
                        }
                    }
                }
                    

                // Expanded and Collapsed are both shown for floorplan rows and both hidden for all
                // others, regardless of whether the row is expanded.
                linkMap.getTargetComp<GameObject>("Expanded").aEx_SetActive(slide.isFloorplanSlide());
                linkMap.getTargetComp<GameObject>("Collapsed").aEx_SetActive(slide.isFloorplanSlide());
                
                // The lambda captures this binding's slide, so the button reports the slide bound
                // in this call.
                linkMap.setupButton("SlideTreeItemButton", a =>
                {
                    onSlideSelected.InvokeIfNotNull(slide);
                });
            }
            // These are set for every item, Slide or not, so no row can be dragged, dropped onto
            // or edited.
            e.CanDrag = false;
            e.CanDrop = false;
            e.CanEdit = false;
        }

        static void OnItemExpanding(object sender, VirtualizingItemExpandingArgs e)
        {
            // A slide with null or empty slideNodesV2 leaves e.Children unset. Otherwise
            // location-marker slides are filtered out, so a slide whose nodes are all markers
            // expands to an empty list.
            if (e.Item is Slide slide && !slide.slideNodesV2.isNullOrEmpty())
            {
                var list = slide.slideNodesV2?.FindAll(s => !s.isLocationMarkerSlide());
                e.Children = list;
            }
        }
        
        static void OnSelectionChanged(object sender, SelectionChangedArgs e)
        {
        }
    }
}
