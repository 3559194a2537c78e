/*
 * Shows a long list in a ScrollRect while keeping only about one and a half viewport lengths of
 * row GameObjects, rebinding them to other items as the user scrolls. createListUi wires a
 * template row, the pooling logic, the list's refresh requests and lifecycle callbacks together.
 * On each scroll change the content is sized to the whole list, the number of items hidden above
 * is derived from the normalized position, and a spacer takes their length. Then either every row
 * is rebuilt or one row moves from one end to the other. Direction changes are reported back to
 * the list through its optional callbacks.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI.ListUi {
    /// <summary>
    /// Uses virtual lists and object pooling to display unbounded list
    /// of UIs with same layout defined by the ListUiItem
    /// </summary>
    [Obsolete("Use ListUiFactoryV2 instead", true)]
    public class ListUiFactory {
        /// <summary>
        /// Example:
        /// var sv = f.newScrollViewAuto(); //not part of final hierachy yet. not neccessary to be yet, but yoga will stack scroll rect.
        /// var vp = f.newVerticalPanel();
        /// ListUiFactory.createListUi&lt;SomeNode,SomeNodeUi>(this, f, sv.aEx_getComponent&lt;ScrollRect>(), new FilterableList&lt;SomeNode>(someNodes));
        /// f.initLayout(vp.aEx_addChild(sv)); 
        /// </summary>
        /// <param name="f"></param>
        /// <param name="scrollRect"></param>
        /// <param name="items"></param>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="V"></typeparam>
        public static void createListUi<T, V>(SimpleUiScreen ui, SimpleUiFactory f, ScrollRect scrollRect, FilterableList<T> items) where V : ListUiItem<T> {
            // tmpUi is only a template: it never displays anything, and the pool calls newInstance
            // on it for every row.
            var tmpUi = new UiItemWrapper<V,T>(ui, f);
            var pool = new PooledScrollRectLogic<T, UiItemWrapper<V,T>>(scrollRect, items, tmpUi);
            // Any refresh request forces a full rebuild; the old and new lists passed in are
            // ignored.
            items.addRefreshRequestListener(delegate(List<T> lIn, List<T> lOld, int notForUserCalled) {
                pool.forceListRefresh(true);
            });
            // The pool does nothing until OnEnable runs, because ScrollMoved returns while enabled
            // is false.
            scrollRect.gameObject.aEx_GetOrAddComponent<LifecycleListener>().setup (delegate {
                pool.OnEnable();
            }, delegate {
                pool.OnDisable();
            } );
        }

        /// <summary>
        /// Holds one pooled row: its GameObject and a lazily created V. The existing GameObject is
        /// handed back to setupUi so V can rebind it to a new model instead of building a new one.
        /// </summary>
        private class UiItemWrapper<V, T> : UiTemplate<T> where V : ListUiItem<T> {
            internal SimpleUiScreen ui;
            internal SimpleUiFactory f;
            GameObject gameObject;
            V uiItem;

            public UiItemWrapper (SimpleUiScreen ui, SimpleUiFactory f) {
                this.ui = ui;
                this.f = f;
            }

            public GameObject getGameObject() {
                return gameObject;
            }

            public UiTemplate<T> newInstance()
            {
                return new UiItemWrapper<V, T>(ui, f);
            }


            public bool DestroyGo()
            {
                // gameObject is cleared afterwards, so a later loadUiFor passes null to setupUi
                // and gets a fresh object.
                var tmp = gameObject.aEx_destroy();
                gameObject = null;
                return tmp;

            }

            public GameObject loadUiFor(T model)
            {
                if (uiItem == null)
                {
                    uiItem = newListUiItemInstance();
                }
                // The first call passes null; whatever setupUi returns becomes the row's object
                // from then on.
                gameObject = uiItem.setupUi(gameObject, ui, f, model);
                return gameObject;
            }
            
            private static V newListUiItemInstance() {
                // Activator.CreateInstance(Type) needs a public parameterless constructor on V and
                // throws without one.
                return (V) Activator.CreateInstance(typeof(V));
            }
        }
        
       

        /// <summary>
        /// Only top two elements may (and often do) have static offset otherwise all others need a minheight calculation (let yoga do it)
        /// Basically the lower object are padded with a spacer (layout element only) if touching the viewport
        /// </summary>
        [Obsolete("Use PooledScrollRectV2 instead")]
        private class PooledScrollRectLogic<T, Y> where Y : UiTemplate<T> {
            
            /// <summary>
            /// Row length along the scroll axis. It starts large and only ever shrinks, so the
            /// smallest row measured in InitializeElements sets it.
            /// </summary>
            private float elemSizeInPixels = 9999;
            /// <summary>
            /// Visible rows in display order; index 0 shows the item at the current culled offset.
            /// </summary>
            private List<UiTemplate<T>> _activeElements = new List<UiTemplate<T>>();
            private UiTemplate<T> uiItemTemplate;
            private FilterableList<T> fullDataModelList;
            
            private ScrollRect _scrollRect;
            private LayoutElement _spacer;
            /// <summary>
            /// Starts at -1 so the first enabled pass never matches the offset and always rebuilds.
            /// </summary>
            int _lastCulledAbove = -1;

            private enum ScrollDirection {
                none,
                scrollingDown,
                scrollingUp
            }

            private ScrollDirection lastScrollDirection;
            private bool enabled;

            public PooledScrollRectLogic(ScrollRect _scrollRect, FilterableList<T> dataModelList, UiTemplate<T> uiItemTemplate) {
                this._scrollRect = _scrollRect;
                this.fullDataModelList = dataModelList;
                this.uiItemTemplate = uiItemTemplate;
            }

            public void OnEnable() {
                // The spacer is created once and kept across disable and enable, so it stays ahead
                // of the rows added later.
                if (_spacer == null) {
                    _spacer = SpawnSpacer();
                }

                _scrollRect.onValueChanged.AddListener(ScrollMoved);
                // A refresh is scheduled for the next update, and "listUiForceRefresh" events on
                // this scroll rect trigger one as well.
                _scrollRect.gameObject.execOnNextUpdate(() => forceListRefresh(), 1, 1);
                EventBus.AddEventListener(_scrollRect, "listUiForceRefresh", forceListRefresh);
                enabled = true;
            }

            public void OnDisable() {
                _scrollRect.onValueChanged.RemoveListener(ScrollMoved);
                EventBus.RemoveAllEventListeners(_scrollRect);
                enabled = false;
            }

            void forceListRefresh() {
                forceListRefresh(false);
            }
            /// <summary>
            /// With enforceFullRefresh, every row is rebuilt even when the row count and offset are
            /// unchanged.
            /// </summary>
            public void forceListRefresh(bool enforceFullRefresh) {
                ScrollMoved(UnityEngine.Vector2.zero, enforceFullRefresh);
            }

            void ScrollMoved(UnityEngine.Vector2 delta) {
                ScrollMoved(delta, false);
            }
            void ScrollMoved(UnityEngine.Vector2 delta, bool enforceFullRefresh) {
                if (!enabled) {
                    return;
                }

                int numElemsInDataModelList = fullDataModelList.Count;
                // Content is sized as if every item were present, so the scrollbar and normalized
                // position reflect the whole list.
                float sizeOfComplDataModelList = elemSizeInPixels * numElemsInDataModelList;
                AdjustContentSize(sizeOfComplDataModelList);  

                // The window is 1.5 viewport lengths, so rows extend half a viewport beyond what
                // is visible.
                float heightOfScrollRectWindow =
                    ((_scrollRect.vertical
                        ? _scrollRect.transform.As<RectTransform>().rect.height
                        : _scrollRect.transform.As<RectTransform>().rect.width) * 1.5f);
                // With the initial 9999 row length the ratio stays below 1 for any window shorter
                // than 9999 pixels, so the fallback of 10 applies until a row has been measured.
                float numberOfElementsPossibleOnScreen = heightOfScrollRectWindow / elemSizeInPixels;
                if (numberOfElementsPossibleOnScreen < 1) {
                    numberOfElementsPossibleOnScreen = 10; //wachsen lassen; initial groessere auswahl (gerade bei editor, wo man nichts scrollt)
                }
                int numElementsRequiredToStartSrollingInList = Mathf.CeilToInt(numberOfElementsPossibleOnScreen);

                // Example: viewport 600, rows 100, 50 items gives a window of 900 and 9 rows;
                // position 0.5 gives floor(0.5 * 41) = 20, under the upper bound 50 - 10 = 40, so
                // the spacer is 2000. The upper bound keeps offset plus row count within the list.
                int numElementsCulledAbove = Mathf.Clamp(Mathf.FloorToInt(GetScrollRectNormalizedPosition() * (numElemsInDataModelList - numElementsRequiredToStartSrollingInList)), 0, Mathf.Clamp(numElemsInDataModelList - (numElementsRequiredToStartSrollingInList + 1), 0, Int32.MaxValue));
                AdjustSpacer(numElementsCulledAbove * elemSizeInPixels);

                if (numElementsRequiredToStartSrollingInList == 0 && SystemHelper.isExecutingScriptInEditMode(true)) {
                    numElementsRequiredToStartSrollingInList = 10;
                }
                // One more row than fits, capped by the item count, so short lists only build rows
                // for existing items.
                int numberOfElementsWeCanFocus = Mathf.Min(numElementsRequiredToStartSrollingInList + 1, numElemsInDataModelList);

                // Rebuild when the row count changed, the offset moved by more than one row or a
                // rebuild is forced. An offset change of one row recycles one row.
                if ((_activeElements.Count != numberOfElementsWeCanFocus || _lastCulledAbove != numElementsCulledAbove) ||
                    enforceFullRefresh) {

                    if (_activeElements.Count != numberOfElementsWeCanFocus || enforceFullRefresh ||
                        Math.Abs(numElementsCulledAbove - _lastCulledAbove) > 1) {
                        InitializeElements(numberOfElementsWeCanFocus, numElementsCulledAbove);
                   }
                    else {
                        // In this branch the offset moved by exactly one: up by one means
                        // scrolling down, down by one means scrolling up.
                        var newScrollDirection = numElementsCulledAbove > _lastCulledAbove
                            ? ScrollDirection.scrollingDown
                            : ScrollDirection.scrollingUp;
                        onScrollEvent(newScrollDirection, delta);
                        reuseUi(newScrollDirection, numElementsCulledAbove);
                    }
                }
                else {
                    // The offset did not change, so no rows change; only the scroll direction is
                    // reported, based on vertical velocity and delta.
                    if (_scrollRect.velocity.y != 0) {
                        // Down needs velocity and delta of the same sign, positive velocity and
                        // content at least 10 units below the top; up needs opposite signs and
                        // negative velocity.
                        var scrollDown = Math.Sign(_scrollRect.velocity.y) == Math.Sign(delta.y) && _scrollRect.velocity.y > 0 && !isAtOrAboveTop(_scrollRect);
                        var scrollUp =  Math.Sign(_scrollRect.velocity.y) != Math.Sign(delta.y) && _scrollRect.velocity.y < 0;
                        if (scrollUp ^ scrollDown) {
                            onScrollEvent(scrollDown ? ScrollDirection.scrollingDown : ScrollDirection.scrollingUp, delta);
                        }
                        else if (sizeOfComplDataModelList < heightOfScrollRectWindow){
                            onScrollEvent(delta.y < 0 ? ScrollDirection.scrollingDown : ScrollDirection.scrollingUp, delta);
                        }
                    }
                }

                // Stored after every enabled pass so the next call compares against this offset.
                _lastCulledAbove = numElementsCulledAbove;
            }

            /// <summary>
            /// Content with local y below 10 counts as the top; a missing ScrollRect or content
            /// gives false.
            /// </summary>
            public static bool isAtOrAboveTop(ScrollRect self)
            {
                if (self == null || self.content == null) return false;
                return self.content.localPosition.y < 10f;

            }
            
            /// <summary>
            /// Callbacks fire only when the direction changes. lastScrollDirection starts as none,
            /// so the first direction detected always fires, and each callback is optional.
            /// </summary>
            private void onScrollEvent(ScrollDirection newScrollDirection, Vector2 delta) {
                if (newScrollDirection != lastScrollDirection) {
                    if (fullDataModelList.onNowScrollingDown != null &&
                        newScrollDirection == ScrollDirection.scrollingDown) {
                        fullDataModelList.onNowScrollingDown();
                    }

                    if (fullDataModelList.onNowScrollingUp != null &&
                        newScrollDirection == ScrollDirection.scrollingUp) {
                        fullDataModelList.onNowScrollingUp();
                    }
    
                    lastScrollDirection = newScrollDirection;
                }
            }

            /// <summary>
            /// Only the scroll axis is changed; the other axis keeps its size.
            /// </summary>
            private void AdjustContentSize(float heightOfComplModelList) {
                var adjustedContentSize = _scrollRect.content.sizeDelta;
                if (_scrollRect.vertical) {
                    adjustedContentSize.y = heightOfComplModelList;
                }
                else  {
                    adjustedContentSize.x = heightOfComplModelList;
                }
                _scrollRect.content.sizeDelta = adjustedContentSize;
            }

            private void AdjustSpacer(float size) {
                if (_scrollRect.vertical) {
                    if (size != _spacer.minHeight) {
                        _spacer.minHeight = size;
                    }
                }
                else if (size != _spacer.minWidth) {
                    _spacer.minWidth = size;
                }
            }
            
            private float GetScrollRectNormalizedPosition() {
                // verticalNormalizedPosition is 1 at the top, so it is inverted to make 0 mean the
                // start of the list on both axes; clamping keeps overscroll from pushing the
                // offset out of range.
                return Mathf.Clamp01(_scrollRect.vertical ? 1 - _scrollRect.verticalNormalizedPosition : _scrollRect.horizontalNormalizedPosition);
            }

            private LayoutElement SpawnSpacer() {
                var spacer = new GameObject("Spacer").AddComponent<LayoutElement>();
                if (_scrollRect.vertical) {
                    // The 100 is a placeholder that the first AdjustSpacer call replaces with the
                    // offset length.
                    spacer.minHeight = 100;
                }
                else{
                    spacer.minWidth = 100;
                }
                spacer.transform.SetParent(_scrollRect.content.transform, false);
                
                 return spacer;
            }

            /// <summary>
            /// Full rebuild: all row GameObjects are destroyed, and fresh wrappers are made from
            /// the template for items starting at numElementsCulledAbove, stopping at the end of
            /// the list.
            /// </summary>
            private void InitializeElements(int requiredElementsInList, int numElementsCulledAbove) {
                //destroy everything
                for (int i = 0; i < _activeElements.Count; i++) {
                    _activeElements[i].DestroyGo();
                }

                _activeElements.Clear();
                var totalElements = fullDataModelList.Count;

                //create new ui items
                for (int i = 0; i < requiredElementsInList && i + numElementsCulledAbove < totalElements;
                    i++) {
                    var emitter = uiItemTemplate.newInstance();
                    var reuseIndex = i + numElementsCulledAbove;

                    var model = getModelAtPos(reuseIndex);
                   
                    var resLoGo = emitter.loadUiFor(model);
                    _activeElements.Add(emitter);
                
                    // SetParent appends the row as the last child, after the spacer and the rows
                    // already added.
                    resLoGo.transform.SetParent(_scrollRect.content, false);
                    // The row is measured one update later, after layout has sized it; only a
                    // smaller size replaces the stored one, and it takes effect on the next
                    // ScrollMoved.
                    resLoGo.execOnNextUpdate(() => {
                        var tmpRec = resLoGo.transform.As<RectTransform>().rect;
                        var tmpS = _scrollRect.vertical ? tmpRec.height : tmpRec.width;
                        if (tmpS < elemSizeInPixels )
                            elemSizeInPixels = tmpS;
                    }, 1,1);
                }
            }


            /// <summary>
            /// Reuses the items.  Used when direction but not number is changed
            /// </summary>
            /// <returns>Always <c>true</c>.</returns>
            /// <param name="scrollDirection">Scroll direction.</param>
            /// <param name="indexOfModelForNewTopPosition">Index of model for new top position.</param>
            private bool reuseUi(ScrollDirection scrollDirection, int indexOfModelForNewTopPosition) {
                // Down: the top row shows the new bottom item, at top index plus count minus one,
                // then moves to the end of the list, just after the old last row. Example: rows
                // show items 20 to 29, the offset becomes 21, and the row that showed 20 now shows
                // 30.
                if (scrollDirection == ScrollDirection.scrollingDown) {
                    var activeUis = _activeElements[0];
                    var tmpIdx = indexOfModelForNewTopPosition + (_activeElements.Count - 1);
                    
                    var newModel = getModelAtPos(tmpIdx);
                   
                    var resLoGo = activeUis.loadUiFor(newModel);
                
                    _activeElements.RemoveAt(0);
                    _activeElements.Add(activeUis);
                    resLoGo.transform.SetSiblingIndex(_activeElements[_activeElements.Count - 2].
                        getGameObject().transform.GetSiblingIndex() + 1);
                }
                else {
                    // Up: the bottom row shows the new top item and takes the old first row's
                    // sibling index, pushing that row and the rows after it down by one.
                    var activeUis = _activeElements[_activeElements.Count - 1];
                    var newModel = getModelAtPos(indexOfModelForNewTopPosition);
                    var resLoGo = activeUis.loadUiFor(newModel);
                   
                    _activeElements.RemoveAt(_activeElements.Count - 1);
                    _activeElements.Insert(0, activeUis);
                    resLoGo.transform.SetSiblingIndex(_activeElements[1].getGameObject().transform.GetSiblingIndex());
                }

                return true;
            }

            private T getModelAtPos(int indexOfModelForNewTopPosition) {
                
                // An index outside the list throws with that index in the message instead of
                // returning a default model.
                if (!fullDataModelList.isInRange(indexOfModelForNewTopPosition)) {
                    throw new Exception("indexOfModelForNewTopPosition="+indexOfModelForNewTopPosition);
                }
                var model = fullDataModelList.get(indexOfModelForNewTopPosition);
                return model;
            }
        }

        /// <summary>
        /// Pool-to-row contract: loadUiFor binds a model and returns the row's GameObject,
        /// DestroyGo removes it, newInstance makes an empty peer, and getGameObject returns the
        /// current object.
        /// </summary>
        private interface UiTemplate<T> {
            GameObject loadUiFor(T item);
            bool DestroyGo();
            UiTemplate<T> newInstance();
            GameObject getGameObject();
        }
    }
}
