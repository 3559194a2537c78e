/*
 * Builds Unity uGUI element hierarchies in code. Each new... method creates a GameObject, attaches
 * layout, graphic and Selectable components, and returns it for the caller to parent under a panel
 * or canvas. Shared settings live on the component (usedColors, defaultFont, size and spacing
 * defaults) and in the static uiScaleFactor, so initFactory, run from OnEnable, must have filled
 * usedColors and defaultFont before any method that reads them runs. Widths are
 * LayoutElement.flexibleWidth weights set through applyLayoutElem, so siblings share a row in
 * proportion to their weights. Editable controls report through OnSaveListener.onSave delegates
 * that return true when nothing changed or the caller's callback accepted the value, and several
 * elements defer sizing to the next update because rect sizes are only final after a layout pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MaterialUI;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Animations;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.UI.Tooltips;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VJUI;

namespace RenraVo.SimpleUi {

    /// <summary>
    /// Because of ExecuteInEditMode, OnEnable and so initFactory also run in the editor;
    /// loadUsedColorsFromSavedCollectionFile then assigns the colour asset itself instead of a
    /// play-mode copy.
    /// </summary>
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [AllowMultipleInstances]
    public class SimpleUiFactory : MonoBehaviour {

        /// <summary>
        /// 137.5 degrees is the golden angle, roughly 360 times GOLDEN_CUT_SHORT_PART.
        /// </summary>
        public const float GOLDEN_ANGLE_IN_DEGREE = 137.5f;

        /// <summary>
        /// The short and long parts add up to 1.0. Used as a pair of flexibleWidth weights
        /// (newKeyValuePair, newCancelOkButtons), they split a row about 38 to 62 with nothing left
        /// over.
        /// </summary>
        public const float GOLDEN_CUT_SHORT_PART = 0.382f;
        public const float GOLDEN_CUT_LONG_PART = 0.618f;

        /// <summary>
        /// Serves as the lower bound for best-fit text in setupAsText and as the left padding of
        /// the dropdown's selected-value row.
        /// </summary>
        public const int MIN_TEXT_SIZE = 12;
        private static readonly Boolean DEBUG_OUTPUT = false;


        [Header("Material Colors")]
        const string DEFAULT_COLORS_DARK = "ZenteRioColorsDark";
        const string DEFAULT_COLORS_LIGHT = "ZenteRioColorsLight";
        /// <summary>
        /// Stays null until initFactory or loadUsedColorsFromSavedCollectionFile assigns it. Every
        /// method that reads usedColors.color... fails before that.
        /// </summary>
        public UiColorCollection usedColors;

        [Header("Font Sizes")]
        public int defaultFontSize = 11;
        /// <summary>
        /// newTextCaption falls back to this when its fontSize argument is negative, and the
        /// collapse panel caption uses it as well.
        /// </summary>
        public int defaultCaptionFontSize = 16;
        /// <summary>
        /// The caption overlay in the captioned newImage overload uses this size.
        /// </summary>
        public int defaultSubcaptionFontSize = 14;

        [Header("Paddings & Margings")]
        public int defaultPadding = 8;
        public int defaultSpacing = 8;
        /// <summary>
        /// newVerticalPanel and createListUi use this in place of any negative spacing argument.
        /// </summary>
        public float verticalPanelSpacing = 8f;

        [Header("Other")]
        public Font defaultFont;
        /// <summary>
        /// Preferred height for buttons, dropdown rows, input fields and placeholders. setupAsImage
        /// also falls back to it when the RectTransform still has the 100x100 size Unity gives a
        /// new one.
        /// </summary>
        public float defaultElementHeight = 32f;
        public string defaultButtonBg = "RenraVo/MaterialUi/Images/square_100%";
        /// <summary>
        /// Flexible-width weight for icons. The text beside an icon gets 1 minus this weight, so
        /// with 0.12 the icon takes 12% of the free width and the text 88%.
        /// </summary>
        public float defaultRelativeIconWidth = 0.12f;
        /// <summary>
        /// Static, so it is shared by all factories and canvases. setCanvasScale and its
        /// window-resize listener read it, and rescaleUI rescales existing scalers before replacing
        /// it.
        /// </summary>
        public static float uiScaleFactor = 1f;
        /// <summary>
        /// shadowCount is the number of Shadow components for panels, cards, action bars and the
        /// dropdown list. elemShadowCount is the number for buttons, icons and images.
        /// </summary>
        public int shadowCount = 3;
        public int elemShadowCount = 3;

        /// <summary>
        /// Copied into ScrollRect.scrollSensitivity on every scroll view this factory builds.
        /// </summary>
        public float scrollWheelSpeed = 30f;
        /// <summary>
        /// addScrollbar picks one of these two widths depending on SystemHelper.isDesktop().
        /// </summary>
        public int defaultDesktopScrollbarWidth = 4;
        public int defaultMobileScrollbarWidth = 4;


        /// <summary>
        /// Runs every time the component is enabled. The font and colour loads inside initFactory
        /// happen only while their fields are null, so values set in the inspector survive repeated
        /// enables.
        /// </summary>
        public void OnEnable() {
            initFactory();
        }

        /// <summary>
        /// Public so callers can prepare the factory explicitly. It fills defaultFont and
        /// usedColors only when they are unset, then makes sure an EventSystem exists.
        /// </summary>
        public void initFactory() { 
            if (defaultFont == null) {
                defaultFont = loadOpenSans();
            }

            loadDefaultUsedColorsIfNeeded();
            // Buttons, toggles and scroll views built here only receive pointer and keyboard input
            // when the scene has an EventSystem.
            InputHelper.getOrAddEventSystem();
        }

        private void loadDefaultUsedColorsIfNeeded() {
            if (usedColors == null) {
                // Falls back to the light colour collection. The dark collection name is not
                // loaded anywhere in this class.
                loadUsedColorsFromSavedCollectionFile(DEFAULT_COLORS_LIGHT);
            }
        }

        /// <summary>
        /// In play mode the loaded collection is passed through Instantiate, so runtime changes to
        /// usedColors go to a copy and not to the stored asset. In edit mode the asset itself is
        /// assigned, and changes to it persist.
        /// </summary>
        public void loadUsedColorsFromSavedCollectionFile(string colorCollectionName = DEFAULT_COLORS_LIGHT) {
            bool instantiateCollection = !SystemHelper.isExecutingScriptInEditMode();
            var colCol = IO.loadAsset<UiColorCollection>(colorCollectionName);
            if (instantiateCollection) {
                usedColors = Instantiate(colCol);
            } else {
                usedColors = colCol;
            }

        }

        public UiInjectionLinkMap loadUiFromPrefab(GameObject parent, string prefabNameToLoad) {
            // Instantiates the prefab as a child of parent, then builds the injection link map
            // from that new child, not from parent.
            return UiInjectionsExtensions.createUiInjectionLinkMap(parent.aEx_addChild(IO.loadPrefab(prefabNameToLoad)));
        }

        private static Font loadOpenSans() {
            return IO.loadAsset<Font>("RenraVo/SimpleUi/Fonts/OpenSans-Regular");
        }

        private static Font loadFontArial() {
            return Resources.GetBuiltinResource<Font>("Arial.ttf");
        }

        /// <summary>
        /// Builds an empty spacer that only takes up layout space, using the default element
        /// height.
        /// </summary>
        public GameObject newPlaceholder(float relativeWidth) {
            return newPlaceholder(relativeWidth, defaultElementHeight);
        }

        public GameObject newPlaceholder(float relativeWidth, float height) {
            // Adding a LayoutElement also adds a RectTransform, because Unity's LayoutElement
            // requires one; that gives the placeholder a size in the layout.
            GameObject placeholder = new GameObject("Placeholder");
            applyLayoutElem(placeholder, relativeWidth, height);
            return placeholder;
        }

        public GameObject newRadialPanel(float relativeWidth, float height) {
            // The RectTransform gets a centred pivot with anchors from (0,0) to (1,1), so the
            // panel stretches over its parent while RadialLayoutGroup arranges the children.
            GameObject elem = new GameObject("RadialPanel");
            applyLayoutElem(elem, relativeWidth, height);
            elem.aEx_GetOrAddComponent<RectTransform>().aEx_init(.5f, .5f, 0f, 0f, 1f, 1f);
            elem.aEx_GetOrAddComponent<RadialLayoutGroup>();
            return elem;
        }

        /// <summary>
        /// Has to be loadable via Resource.load()! Hence its required to copy it into a recognized folder (Resources) via IO.loadAsset
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="worldSize">How large in worldspace the UI will be (calculated as 1 should be 1m³)</param>
        /// <returns></returns>
        public GameObject createIconIn3dSpace(String imagePath, UnityAction<GameObject> onClick, float worldSize = 1f) {
            // Wraps the path in a FileX and forwards to the overload that does the work.
            return createIconIn3dSpace(new FileX(imagePath), onClick, worldSize);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <param name="imagePath">Has to be loadable via Resource.load()! Hence its required to copy it into a recognized folder (Resources) via IO.loadAsset</param>
        /// <param name="onClick"></param>
        /// <param name="worldSize">How large in worldspace the UI will be (calculated as 1 should be 1m³)</param>
        /// <returns></returns>
        public GameObject createIconIn3dSpace(FileX imagePath, UnityAction<GameObject> onClick, float worldSize = 1f) {
            // A canvas is set up as a screen overlay first and then converted to world space by
            // placeScreenInWorldSpace at the end, once the image is inside it and its pixel size
            // can be measured.
            GameObject canvas = new GameObject("Canvas");
            setupAsCanvas(canvas);

            // The canvas only accepts UI interaction when a click handler was given, so a purely
            // decorative icon does not catch pointer events.
            canvas.aEx_allowUiInteraction(onClick != null);

            GameObject image = newImageWithBorder(imagePath, 1f, onClick);
            // newImageWithBorder returns the border wrapper, which already carries the
            // HorizontalLayoutGroup from initAsHorizontalLayoutGroup. Stretching it and forcing
            // child expansion makes the circular image fill the whole canvas instead of keeping
            // the default element height.
            HorizontalLayoutGroup hlg = image.GetComponent<HorizontalLayoutGroup>();
            initTransformStretchStretch(image);
            setDefaultLayoutGroupParams(hlg);
            hlg.childForceExpandHeight = true;
            hlg.childForceExpandWidth = true;

            canvas.aEx_addChild(image);

            // With worldSize 1 and a measured canvas width of 440 px, the canvas scale becomes
            // 1/440, so the whole icon spans one world unit.
            placeScreenInWorldSpace(canvas, worldSize);
            return canvas;
        }

        public GameObject newImageWithBorder(FileX imagePath, float relativeWidth, UnityAction<GameObject> onClick) {
            return newImageWithBorder(imagePath, relativeWidth, defaultElementHeight, onClick);
        }

        private GameObject newImageWithBorder(FileX imagePath, float relativeWidth, float maxHeight, UnityAction<GameObject> onClick) {
            // Default border: a circle sprite, a fixed dark tint and 8 px of padding that shows as
            // a ring around the image.
            Sprite borderSprite = IO.loadAsset<Sprite>("RenraVo/MaterialUi/Images/Circle/56px/circle_56px_400%");
            Color borderColor = new Color(0.14722222f, 0.15833333f, 0.17777778f, 1f);
            int borderSize = 8;
            return newImageWithBorder(imagePath, relativeWidth, maxHeight, borderSprite, borderColor, borderSize, onClick);
        }

        /// <summary>
        /// Builds wrapper &gt; InnerBorder &gt; image. The wrapper draws the tinted circle, and its
        /// layout padding of borderSize leaves that circle visible as a ring. InnerBorder is a Mask
        /// that shows its own circle graphic and clips the square image to a circle. The Mask on
        /// the image itself clips anything nested below it.
        /// </summary>
        private GameObject newImageWithBorder(FileX imagePath, float relativeWidth, float maxHeight, Sprite borderSprite,
            Color borderColor, int borderSize, UnityAction<GameObject> onClick) {
            GameObject img = newImage(imagePath, relativeWidth, onClick);
            img.aEx_GetOrAddComponent<Mask>().enabled = true;

            GameObject wrapper = new GameObject("OuterBorder" + img.name);
            initAsHorizontalLayoutGroup(wrapper, borderSize, 0, TextAnchor.MiddleCenter);
            // flexibleHeight 0 stops the wrapper from growing vertically, so it keeps maxHeight as
            // its preferred height inside a layout group.
            applyLayoutElem(wrapper, relativeWidth, maxHeight).flexibleHeight = 0;

            Image iw = wrapper.aEx_GetOrAddComponent<Image>();
            iw.color = borderColor;
            iw.sprite = borderSprite;
            iw.preserveAspect = true;


            GameObject img_circle = new GameObject("InnerBorder" + img.name);
            Mask m = img_circle.aEx_GetOrAddComponent<Mask>();
            m.showMaskGraphic = true;
            Image ic = img_circle.aEx_GetOrAddComponent<Image>();
            ic.sprite = borderSprite;
            ic.type = Image.Type.Simple;
            ic.preserveAspect = true;


            img_circle.aEx_addChild(img);
            wrapper.aEx_addChild(img_circle);
            return wrapper;
        }

        /// <summary>
        /// Default star icons, with white for stars not given and gray for stars given. The colour
        /// parameters run in the order not-given, then given.
        /// </summary>
        public GameObject newRatingBar(int currentRating, int maxRating, bool editable, Func<int, bool> onSave) {
            return newRatingBar(currentRating, maxRating, editable,
                "RenraVo/SimpleUi/Icons/white/toolbar/25182",
                "RenraVo/SimpleUi/Icons/white/toolbar/25182_full",
                Color.white, Color.gray,
                onSave);
        }

        public GameObject newRatingBar(int currentRating, int maxRating, bool editable, string iconNotGivenStar, string iconGivenStar, Func<int, bool> onSave) {
            return newRatingBar(currentRating, maxRating, editable,
                iconNotGivenStar, iconGivenStar,
                Color.white, Color.gray,
                onSave);
        }

        public GameObject newRatingBar(int currentRating, int maxRating, bool editable, string iconNotGivenStar, string iconGivenStar,
            Color colorNotGivenStar, Color colorGivenStar,
            Func<int, bool> onSave) {
            // The horizontal panel is the only object that survives rating changes. Its children
            // are rebuilt on every click.
            var h = newHorizontalPanel();
            generateBarForCurrentRating(h, currentRating, maxRating, editable,
                iconNotGivenStar, iconGivenStar,
                colorNotGivenStar, colorGivenStar,
                onSave);
            return h;
        }

        /// <summary>
        /// Rebuilds every star on each call: icons 1 to currentRating use the given-star icon and
        /// colour, and the icons up to maxRating use the other one. Each star's click listener
        /// calls this method again with that star's index as the new rating. For example, with
        /// rating 2 of 5, stars 1 and 2 are filled and 3 to 5 are empty; clicking star 4 rebuilds
        /// the row with 4 filled. A rating of 0 or less fills none, and a rating above maxRating
        /// draws only currentRating filled stars.
        /// </summary>
        private void generateBarForCurrentRating(GameObject h, int currentRating, int maxRating, bool editable,
            string iconNotGivenStar, string iconGivenStar,
            Color colorNotGivenStar, Color colorGivenStar,
            Func<int, bool> onSave) {
            // All children are destroyed first, so repeated rebuilds never stack extra stars.
            h.aEx_destroyAllChildren();
            for (int i = 1; i <= currentRating; i++) {
                GameObject bar = h.aEx_addChild(newIcon(iconGivenStar));
                bar.GetComponent<Image>().color = colorGivenStar;

                setOnClick(bar, newRatingBarOnClickListener(h, i, maxRating, editable, iconNotGivenStar, iconGivenStar, colorNotGivenStar, colorGivenStar, onSave));
            }


            for (int i = currentRating + 1; i <= maxRating; i++) {
                GameObject bar = h.aEx_addChild(newIcon(iconNotGivenStar));
                bar.GetComponent<Image>().color = colorNotGivenStar;

                setOnClick(bar, newRatingBarOnClickListener(h, i, maxRating, editable, iconNotGivenStar, iconGivenStar, colorNotGivenStar, colorGivenStar, onSave));
            }

            // Each rebuild replaces onSave with a closure over this call's currentRating. Saving
            // therefore hands the most recently clicked rating to the callback, and the callback's
            // bool result becomes the save result.
            h.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => { return onSave(currentRating); };
        }

        private UnityAction<GameObject> newRatingBarOnClickListener(GameObject h, int newSelectedRating, int maxRating, bool editable,
            string iconNotGivenStar, string iconGivenStar,
            Color colorNotGivenStar, Color colorGivenStar,
            Func<int, bool> onSave) {
            // The delegate ignores the clicked GameObject. The rating it applies was fixed when
            // the star was created.
            return delegate { generateBarForCurrentRating(h, newSelectedRating, maxRating, editable, iconNotGivenStar, iconGivenStar, colorNotGivenStar, colorGivenStar, onSave); };
        }

        /// <summary>
        /// Assigns the texture to both the RawImage and its material's mainTexture, then centres
        /// the pivot so any rotation turns about the middle.
        /// </summary>
        public RawImage setupAsRAWImage(GameObject image, Texture texture, float relativeWidth, float maxHeight = -1) {
            RawImage r = image.aEx_GetOrAddComponent<RawImage>();

            r.texture = texture;
            r.material.mainTexture = texture;

            RectTransform tr = image.transform as RectTransform;

            // For a WebCamTexture the element is rotated about Z by minus videoRotationAngle,
            // which Unity reports as the clockwise angle that brings the camera picture upright. A
            // negative Z Euler angle rotates clockwise.
            if (texture != null && texture is WebCamTexture) {
                WebCamTexture wtex = texture as WebCamTexture;
                tr.localRotation = Quaternion.Euler(Vector3.forward * -1 * wtex.videoRotationAngle);
            }

            tr.pivot = new Vector2(.5f, .5f);
            return r;
        }

        /// <summary>
        /// Works out the preferred height for the layout. A maxHeight of zero or more is used
        /// directly. A negative maxHeight on a RectTransform still at Unity's default 100x100 gives
        /// defaultElementHeight, and any other size keeps the current rect height. For example, a
        /// fresh object with maxHeight -1 gets a preferred height of 32.
        /// </summary>
        public Image setupAsImage(GameObject image, Sprite sprite, float relativeWidth, float maxHeight = -1, int preferredWidth = 0) {
            var img = image.aEx_GetOrAddComponent<Image>();
            // Simple type and preserveAspect are only set when there is a sprite; a null sprite
            // leaves an empty Image with its earlier settings.
            if (sprite != null) {
                img.type = Image.Type.Simple;
                img.preserveAspect = true;
            }

            img.sprite = sprite;

            float prefHeight = maxHeight;
            RectTransform tr = image.transform as RectTransform;

            if (maxHeight < 0) {
                if (tr.GetHeight() == 100 && tr.GetWidth() == 100) {
                    prefHeight = defaultElementHeight;
                } else {
                    prefHeight = tr.GetHeight();
                }
            }


            tr.pivot = new Vector2(.5f, .5f);

            // applyLayoutElem only writes preferredHeight when it is above 0, so a maxHeight of 0
            // leaves the LayoutElement without a preferred height. flexibleHeight 0 keeps the
            // image from stretching vertically.
            applyLayoutElem(image, relativeWidth, prefHeight, preferredWidth).flexibleHeight = 0;

            if (sprite != null) {
                // Rescale image to fit inside container and add margin
                resizeImgToFillParent(image, maxHeight);

                // Rescale after update, when actual size is set
                if (!SystemHelper.isExecutingScriptInEditMode()) {
                    // The first resize usually returns false, because callers parent the new image
                    // only after this method returns. The second attempt runs one update later,
                    // when the image is in the hierarchy and its parent has a laid-out size.
                    MonoCommandFactory.execOnNextUpdate(image, () => resizeImgToFillParent(image, maxHeight), 1, 1);
                }
            }

            return img;
        }


        /// <param name="imgGo">.</param>
        /// <param name="maxHeight">Set this to the preferred height if the parent does unwanted resizing.. or to -1 if you want to not use a limit for the height</param>
        /// <returns>true on success</returns>
        public static bool resizeImgToFillParent(GameObject imgGo, float maxHeight = -1, float marginFactor = 1.1f, bool rawImg = false) {
            if (imgGo == null) {
                return false;
            }

            GameObject parent = imgGo.aEx_GetParent();
            if (parent == null) {
                return false;
            }

            RectTransform tr = parent.GetComponent<RectTransform>();
            // Forces a layout rebuild so the parent rect reflects pending layout changes before it
            // is measured.
            forceCalculationOfSizeFor(tr);

            Rect r = tr.rect;
            float w = r.width;


            float outerH = r.height;

            Texture texSource;

            // rawImg selects a RawImage's texture; otherwise the source is the texture behind the
            // Image's sprite.
            if (rawImg) {
                var m = imgGo.GetComponent<RawImage>();
                if (m == null || m.texture == null) {
                    return false;
                }

                texSource = m.texture;
            } else {
                var m = imgGo.GetComponent<Image>();
                if (m == null || m.sprite == null) {
                    return false;
                }

                texSource = m.sprite.texture;
            }

            // The ratio is width over height, so it is below 1 for portrait textures, and every
            // size below keeps the texture's orientation.
            float relativeImgAspect =
                (float)texSource.width / texSource.height;

            // Trace for a 200x100 parent, a 400x100 texture (aspect 4) and margin 1.1: width =
            // min(200, 400) * 1.1 = 220 and height = 55. Because 55 < 100 the height becomes 110
            // and the width 440, and since 440 >= 200 the result is 440x110. With maxHeight 80 it
            // would end at 80x320.
            float outerW = Mathf.Min(w, outerH * relativeImgAspect) * marginFactor;
            float outerH2 = outerW / relativeImgAspect;

            if (outerH2 < outerH) { // Image must cover the whole window
                outerH2 = outerH * marginFactor;
                outerW = outerH2 * relativeImgAspect;
            }

            if (outerW < w) { // Image must cover the whole menu width
                outerW = w * marginFactor;
                outerH2 = outerW / relativeImgAspect;
            }

            // A maxHeight of zero or below turns this cap off. When the cap applies, the aspect
            // ratio is kept even if the image then no longer covers the parent.
            if (maxHeight > 0 && outerH2 > maxHeight) { // Image exceeds the window bounds and must be scaled down
                outerH2 = maxHeight;
                outerW = outerH2 * relativeImgAspect;
            }

            RectTransform rtOuter = imgGo.GetComponent<RectTransform>();
            rtOuter.SetWidth(outerW);
            rtOuter.SetHeight(outerH2);

            return true;
        }

        public GameObject newDropdown(List<Pair<Dropdown.OptionData, Action>> dropDownItems, int entryNrToSelect, DropdownExt.RemoteContr dropdownContr = null
            , float relativeWidth = 1f
            , int prefHeight = -1
            , SimpleUiDropDownSettings dropDownSettings = null) {
            // Uses the contrast-to-background colour for both the selected-value label and the
            // list entries.
            return newDropdown(dropDownItems, entryNrToSelect, usedColors.colorContrastToBackground, usedColors.colorContrastToBackground, dropdownContr, relativeWidth, prefHeight,
                dropDownSettings);
        }

        public GameObject newDropdown(List<Pair<Dropdown.OptionData, Action>> dropDownItems, int entryNrToSelect
            , Color labelTextColor, Color contentTextColor
            , DropdownExt.RemoteContr dropdownContr = null
            , float relativeWidth = 1f, int prefHeight = -1
            , SimpleUiDropDownSettings simpleUiDropDownSettings = null) {
            // A null settings object is replaced by a default SimpleUiDropDownSettings, so every
            // later settings read has a value.
            SimpleUiDropDownSettings dropDownSettings = simpleUiDropDownSettings ?? new SimpleUiDropDownSettings();

            Sprite arrowIcon = IO.loadAsset<Sprite>("RenraVo/SimpleUi/Icons/white/toolbar/menu57");
            Sprite checkMarkSprite = IO.loadAsset<Sprite>("RenraVo/SimpleUi/Icons/white/toolbar/25643");

            // The list shows at most six rows before it scrolls, and its height is rows times row
            // height. With 10 items and 32 px rows it is 6 * 32 = 192 px. With no items the list
            // height is 0.
            int minVisibleItems = Math.Min(6, dropDownItems.Count);
            float h = prefHeight < 0 ? defaultElementHeight : prefHeight; //height of the dropdown item
            float height = h * minVisibleItems;

            GameObject drop = new GameObject("DropDown");

            // The Image gives the DropdownExt a graphic to work with while its alpha of 0 keeps it
            // invisible.
            Image image = drop.AddComponent<Image>();
            var tcol = image.color;
            tcol.a = 0;// Default transparent
            image.color = tcol;

            if (dropDownSettings.useBlackBottomLine) {
                GameObject line = drop.aEx_addChild(new GameObject("BlackLine"));
                line.aEx_GetOrAddComponent<Image>().color = ColorUtil.HexToColor("#676767FF");
                // A 1 px line at the bottom edge, inset 5 px left and right and pushed 1 px below
                // the bottom.
                initTransformStretchBottom(line).SetHeight(1).aEx_setLeftRightTopBottom(5, 5, 0, -1);
            }

            //bg
            applyLayoutElem(drop, relativeWidth, h);

            DropdownExt dropdown = drop.aEx_GetOrAddComponent<DropdownExt>();
            dropdown.transition = Selectable.Transition.ColorTint;

            //self label showing selected element
            GameObject selected = drop.aEx_GetOrAddChild("Selected");

            GameObject label = selected.aEx_GetOrAddChild("Label");
            Text labelText = setupAsText(label, null, labelTextColor);
            labelText.verticalOverflow = VerticalWrapMode.Overflow;
            // Dropdown writes the text of the current option into captionText whenever the shown
            // value is refreshed.
            dropdown.captionText = labelText;

            GameObject icon = selected.aEx_GetOrAddChild("Arrow");
            initAsHorizontalLayoutPair(selected, label, 11f, icon, 1f);

            if (dropDownSettings.useDropDownLabelPadding) {
                // The left label padding is MIN_TEXT_SIZE (12) and the right padding is 5.
                selected.GetComponent<HorizontalLayoutGroup>().padding.left = MIN_TEXT_SIZE;
                selected.GetComponent<HorizontalLayoutGroup>().padding.right = 5;
            }

            Image arrowIconI = icon.aEx_GetOrAddComponent<Image>();
            arrowIconI.sprite = arrowIcon;
            arrowIconI.preserveAspect = true;
            arrowIconI.color = labelTextColor;

            //show template
            GameObject templateGO = drop.aEx_GetOrAddChild("Template");

            // The list gets the panel shadow count and the background colour, so it reads as a
            // raised surface above the dropdown.
            addShadows(templateGO, shadowCount, 1, 1);
            templateGO.aEx_GetOrAddComponent<Image>().color = usedColors.colorBg;

            ScrollRectV2 r = templateGO.aEx_GetOrAddComponent<ScrollRectV2>();
            r.movementType = ScrollRect.MovementType.Clamped;
            r.horizontal = false;
            r.vertical = true;
            r.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHideAndExpandViewport;
            r.scrollSensitivity = scrollWheelSpeed;

            // The template is anchored to the bottom edge and placed below the control. With 32 px
            // rows and 6 rows, height = 192 and y = -192 - 32 - dropDownListOffsetPosY.
            RectTransform template = initTransformStretchBottom(templateGO);
            template.SetHeight(height);
            template.aEx_setPosXPosY(0, -height - h - dropDownSettings.dropDownListOffsetPosY);
            dropdown.template = template;

            GameObject vpGo = templateGO.aEx_GetOrAddChild("Viewport");
            RectTransform vpTr = initTransformStretchStretch(vpGo);

            r.viewport = vpTr;
            vpGo.aEx_GetOrAddComponent<Image>().color = usedColors.colorBg;
            // showMaskGraphic false clips rows to the viewport without drawing the viewport's own
            // image.
            vpGo.aEx_GetOrAddComponent<Mask>().showMaskGraphic = false;

            GameObject cont = vpGo.aEx_GetOrAddChild("Content");
            // Content is anchored to the top and starts one row tall; it is the RectTransform the
            // ScrollRectV2 scrolls.
            RectTransform hlW = initTransformStretchTop(cont);
            hlW.SetHeight(h);
            r.content = hlW;

            GameObject li = cont.aEx_GetOrAddChild("Item");
            initTransformStretchStretch(li);

            GameObject itemBg = li.aEx_GetOrAddChild("Item Background");
            Image itemBg_i = itemBg.aEx_GetOrAddComponent<Image>();
            itemBg_i.color = dropDownSettings.dropDownListElementBackgroundColor;

            GameObject checkmark = itemBg.aEx_GetOrAddChild("Item Checkmark");
            Image checkmarkI = checkmark.aEx_GetOrAddComponent<Image>();
            checkmarkI.sprite = checkMarkSprite;
            checkmarkI.color = contentTextColor;
            checkmarkI.preserveAspect = true;

            GameObject itemLabel = itemBg.aEx_GetOrAddChild("Item Label");
            Text itemLabelText = setupAsText(itemLabel, null, contentTextColor);
            dropdown.itemText = itemLabelText;

            // Checkmark weight 1 and label weight 5 give the checkmark about a sixth of each row's
            // free width.
            initAsHorizontalLayoutPair(itemBg, checkmark, 1f, itemLabel, 5f);

            // The template Toggle is on, so its checkmark graphic is visible in the template.
            // targetGraphic tints the row background on hover and press.
            Toggle item = li.aEx_GetOrAddComponent<Toggle>();
            item.isOn = true;
            item.targetGraphic = itemBg_i;
            item.graphic = checkmarkI;

            //add scrollbar
            addScrollbar(r, dropDownSettings);

            // The template stays hidden; only the copies the dropdown makes when it opens are
            // shown.
            templateGO.SetActive(false);

            //set target-color
            var cb = item.colors;
            cb.selectedColor = ColorUtil.HexToColor("EDF0FB");
            cb.pressedColor = ColorUtil.HexToColor("EDF0FB");
            item.colors = cb;

            // Options are added in list order, so the dropdown's value index is also the index
            // into dropDownItems that the listener below relies on.
            for (int i = 0; i < dropDownItems.Count; i++) {
                dropdown.options.Add(dropDownItems[i].first);
            }

            // Marks a value change made by code. moveToAction raises it so that setting the value
            // programmatically does not run the chosen item's action, and the listener clears it
            // again. It is also reset right after the assignment because Dropdown raises no event
            // when the value does not change.
            bool currentlySwitchingViadropdownContr = false;
            dropdown.onValueChanged.AddListener((selectedItem) => {
                if (!currentlySwitchingViadropdownContr) {
                    dropDownItems[selectedItem].second();
                }

                currentlySwitchingViadropdownContr = false;
            });

            bool originalBlocksRaycastsValue = true;
            // While the dropdown is open, its blocker object lives under a parent whose
            // CanvasGroup may have blocksRaycasts off. That flag is saved and forced on here so
            // the blocker can catch the click that closes the list, and the destroy handler
            // restores it.
            dropdown.onBlockerCreated = (GameObject blocker) => {
                CanvasGroup cg = blocker.aEx_GetParent().GetComponent<CanvasGroup>();
                if (cg != null) {
                    // Store the original value since the blocker will become a parent after creating the blocker
                    originalBlocksRaycastsValue = cg.blocksRaycasts;
                    cg.blocksRaycasts = true;
                }
            };

            dropdown.onBlockerDestroyed = (GameObject blocker) => {
                CanvasGroup cg = blocker.aEx_GetParent().GetComponent<CanvasGroup>();
                if (cg != null) {
                    cg.blocksRaycasts = originalBlocksRaycastsValue;
                }
            };

            // prepare moveTo command
            Func<int, bool> moveToAction = (entryNr) => {
                if (!dropdown.options.isInRange(entryNr)) {
                    return false;
                }

                currentlySwitchingViadropdownContr = true;
                dropdown.value = entryNr;
                currentlySwitchingViadropdownContr = false;
                dropdown.RefreshShownValue();
                return true;
            };

            // Hands the remote controller a getter for the current index and the silent select
            // function, so outside code can read or move the selection without running item
            // actions.
            if (dropdownContr != null) {
                dropdownContr.getSelectedEntry = () => { return dropdown.value; };
                dropdownContr.selectEntry = moveToAction;
            }

            //implicitly refreshes
            moveToAction(entryNrToSelect);

            // When the EventBus delivers an "EventShowScreen" event to this dropdown, its list is
            // closed, so an open list does not stay up while another screen is shown.
            EventBus.AddEventListener<SimpleUiScreen, UiScreen, GameObject>(drop, "EventShowScreen", (ui, m, targetGo) => dropdown.Hide());

            return drop;
        }

        /// <summary>
        /// Wires an existing dropdown object, such as one from a prefab, the same way newDropdown
        /// wires a new one: options, silent programmatic selection, blocker raycast handling and
        /// closing on screen change. No visuals are built. The existing Template child is only
        /// resized and placed, at y = -height without the extra row offset that newDropdown
        /// applies.
        /// </summary>
        public void setDropdownFromUiInjection(GameObject dropdownGO,
            List<Pair<Dropdown.OptionData, Action>> dropDownItems, int entryNrToSelect = 0,
            DropdownExt.RemoteContr dropdownContr = null) {
            int minVisibleItems = Math.Min(6, dropDownItems.Count);
            float h = defaultElementHeight; //height of the dropdown item
            float height = h * minVisibleItems;

            // Only the preferred height is set here; the width stays as the surrounding layout or
            // prefab defines it.
            dropdownGO.aEx_GetOrAddComponent<LayoutElement>().preferredHeight = h;

            DropdownExt dropdown = dropdownGO.aEx_GetOrAddComponent<DropdownExt>();
            dropdown.transition = Selectable.Transition.ColorTint;

            GameObject templateGO = dropdownGO.aEx_GetOrAddChild("Template");
            // The template is activated while its RectTransform is set up and then deactivated
            // again, so it ends up hidden as in newDropdown.
            templateGO.SetActive(true);
            RectTransform template = initTransformStretchBottom(templateGO);
            template.SetHeight(height);
            template.aEx_setPosXPosY(0, -height);
            dropdown.template = template;
            templateGO.SetActive(false);

            // The option list is replaced, not appended to, so options defined in the prefab are
            // dropped and indices match dropDownItems.
            dropdown.options = new List<Dropdown.OptionData>();
            for (int i = 0; i < dropDownItems.Count; i++) {
                dropdown.options.Add(dropDownItems[i].first);
            }

            bool currentlySwitchingViadropdownContr = false;
            dropdown.onValueChanged.AddListener((selectedItem) => {
                if (!currentlySwitchingViadropdownContr) {
                    dropDownItems[selectedItem].second();
                }

                currentlySwitchingViadropdownContr = false;
            });

            bool originalBlocksRaycastsValue = true;
            dropdown.onBlockerCreated = (GameObject blocker) => {
                CanvasGroup cg = blocker.aEx_GetParent().GetComponent<CanvasGroup>();
                if (cg != null) {
                    // Store the original value since the blocker will become a parent after creating the blocker
                    originalBlocksRaycastsValue = cg.blocksRaycasts;
                    cg.blocksRaycasts = true;
                }
            };

            dropdown.onBlockerDestroyed = (GameObject blocker) => {
                CanvasGroup cg = blocker.aEx_GetParent().GetComponent<CanvasGroup>(); 
                if (cg != null) {
                    cg.blocksRaycasts = originalBlocksRaycastsValue;
                }
            };

            // prepare moveTo command
            Func<int, bool> moveToAction = (entryNr) => {
                if (!dropdown.options.isInRange(entryNr)) {
                    return false;
                }

                currentlySwitchingViadropdownContr = true;
                dropdown.value = entryNr;
                currentlySwitchingViadropdownContr = false;
                dropdown.RefreshShownValue();
                return true;
            };

            if (dropdownContr != null) {
                dropdownContr.getSelectedEntry = () => dropdown.value;
                dropdownContr.selectEntry = moveToAction;
            }

            //implicitly refreshes
            moveToAction(entryNrToSelect);


            EventBus.AddEventListener<SimpleUiScreen, UiScreen, GameObject>(dropdownGO, "EventShowScreen",
                (ui, m, targetGo) => dropdown.Hide());
        }

        /// <summary>
        /// Chooses the desktop or the mobile scrollbar width. Both are separate fields even though
        /// the branches otherwise behave the same.
        /// </summary>
        public void addScrollbar(ScrollRect targetScrollRect, SimpleUiDropDownSettings dropDownSettings) {
            if (SystemHelper.isDesktop()) {
                addScrollbar(targetScrollRect, defaultDesktopScrollbarWidth, dropDownSettings);
            } else {
                // Mobile currently does not need special treatment
                addScrollbar(targetScrollRect, defaultMobileScrollbarWidth, dropDownSettings);
            }

        }

        /// <summary>
        /// Pooled scroll rects are left without a built scrollbar. For any other ScrollRect this
        /// builds Scrollbar &gt; Sliding Area &gt; Handle and assigns it as the vertical scrollbar.
        /// </summary>
        public void addScrollbar(ScrollRect targetScrollRect, int widthOfBar, SimpleUiDropDownSettings dropDownSettings) {
            if (targetScrollRect is PooledScrollRectV2) {
                return;
            }

            //sb
            GameObject sb = new GameObject("Scrollbar");

            //sliding area
            GameObject slA = sb.aEx_GetOrAddChild("Sliding Area");
            initTransformStretchStretch(slA);

            //handle
            GameObject h = slA.aEx_GetOrAddChild("Handle");
            h.aEx_GetOrAddComponent<DragStartEndBroadcaster>();
            Image handleImg = h.aEx_GetOrAddComponent<Image>();
            handleImg.color = dropDownSettings.dropDownListScrollBarColor;
            RectTransform hTr = sb.aEx_GetOrAddComponent<RectTransform>();
            // This is the scrollbar's own RectTransform. Pivot (1,1) with anchors from x=1 to x=1
            // over the full height pins a widthOfBar-wide strip to the right edge of the scroll
            // view.
            hTr.aEx_init(1f, 1f, 1f, 0f, 1f, 1f);
            hTr.SetWidth(widthOfBar);

            Scrollbar sbc = sb.aEx_GetOrAddComponent<Scrollbar>();
            // BottomToTop matches the vertical normalized position of a ScrollRect, where 0 is the
            // bottom.
            sbc.direction = Scrollbar.Direction.BottomToTop;

            RectTransform slTr = h.aEx_GetOrAddComponent<RectTransform>();
            initTransformStretchStretch(h);
            sbc.handleRect = slTr;
            sbc.targetGraphic = handleImg;
            targetScrollRect.verticalScrollbar = sbc;

            // The bar is parented under the scroll view itself, so it overlays the content area
            // instead of taking layout space.
            targetScrollRect.gameObject.aEx_addChild(sb);
        }

        /// <summary>
        /// Uses the factory's default padding and spacing for the pair.
        /// </summary>
        public void initAsHorizontalLayoutPair(GameObject parent, GameObject firstChild, float firstWeight, GameObject secondChild, float secondWeight, int childrenHeight = -1) {
            initAsHorizontalLayoutPair(parent, firstChild, firstWeight, secondChild, secondWeight, defaultPadding, defaultSpacing, childrenHeight);
        }

        /// <summary>
        /// Puts two children side by side with flexible-width weights. Children that are already
        /// parented here are not re-added, so their sibling order is kept. Weights of 11 and 1 give
        /// the first child 11/12 and the second 1/12 of the free width. A childrenHeight of -1
        /// leaves their preferred heights as they were.
        /// </summary>
        public void initAsHorizontalLayoutPair(GameObject parent, GameObject firstChild, float firstWeight, GameObject secondChild, float secondWeight, int padding, int spacing, int childrenHeight = -1) {
            if (firstChild.aEx_GetParent() != parent) {
                parent.aEx_addChild(firstChild);
            }
            if (secondChild.aEx_GetParent() != parent) {
                parent.aEx_addChild(secondChild);
            }
            initTransformStretchStretch(parent);
            initAsHorizontalLayoutGroup(parent, padding, spacing);
            applyLayoutElem(firstChild, firstWeight, childrenHeight);
            applyLayoutElem(secondChild, secondWeight, childrenHeight);
        }

        public GameObject newFillParentPanel() {
            return newFillParentPanel(usedColors.colorBg);
        }

        public GameObject newFillParentPanel(Color color) {
            // A background panel that stretches over its whole parent, filled with the given
            // colour.
            GameObject panel = new GameObject("Panel");
            initTransformStretchStretch(panel);
            panel.aEx_GetOrAddComponent<Image>().color = color;

            // Interaction switches on for this panel once it is attached directly under a Canvas.
            autoEnableUiInteractionForDirectChildrenOfCanvas(panel);
            return panel;
        }

        /// <summary>
        /// Builds a vertical panel inside a scroll wrapper, adds the wrapper to the canvas and
        /// returns the inner panel. Content added by the caller therefore scrolls, while the
        /// background colour sits on the wrapper.
        /// </summary>
        public GameObject newDefaultVerticalContainer(GameObject parentCanvas, float spacing = -1, int padding = 0) {
            GameObject panel = newVerticalPanel(spacing, padding);
            GameObject wrapper = parentCanvas.aEx_addChild(newScrollWrapper(panel));
            wrapper.aEx_GetOrAddComponent<Image>().color = usedColors.colorBg;
            return panel;
        }

        /// <param name="target">Use the canvas you have received in "createUi" of the SimpleUiScreen</param>
        /// <returns></returns>
        public GameObject newDefaultVerticalScreen(SimpleUiScreen ui, GameObject target, string title) {
            // Order matters: the action bar is added first, so the padded panel returned below
            // sits under it, and the caller's content goes into that panel.
            GameObject panel = newDefaultVerticalContainer(target);

            panel.aEx_addChild(newActionbar(ui, title, TextAnchor.MiddleLeft));
            return panel.aEx_addChild(newVerticalPanel(defaultSpacing, defaultPadding));
        }

        public GameObject createListUi<T, V>(SimpleUiScreen ui, List<T> items, GameObject header = null, GameObject footer = null, float listItemSpacing = -1
            , bool headerOnTopOfList = false, bool footerOnTopOfList = true) where V : ListUiItem<T> {
            // Wraps the plain list in a FilterableList and forwards to the overload that builds
            // the UI.
            return createListUi<T, V>(ui, new FilterableList<T>(items), header, footer, listItemSpacing, headerOnTopOfList, footerOnTopOfList);
        }

        /// <summary>
        /// Builds container &gt; VerticalWrapper &gt; [header] pooled scroll view [footer]. A
        /// header or footer flagged to sit on top is parented to the container instead, outside the
        /// vertical layout, so it overlays the list and can fade with scrolling. A null list is
        /// logged and gives null, and a negative spacing becomes verticalPanelSpacing.
        /// </summary>
        public GameObject createListUi<T, V>(SimpleUiScreen ui, FilterableList<T> items, GameObject header = null, GameObject footer = null, float listItemSpacing = -1
            , bool headerOnTopOfList = false, bool footerOnTopOfList = true, bool autoAddAnimations = true) where V : ListUiItem<T> {
            if (items == null) {
                Log.e("List was null, can't create ListUi for it");
                return null;
            }

            if (listItemSpacing < 0) {
                listItemSpacing = verticalPanelSpacing;
            }

            GameObject container = new GameObject("ListUi");
            initTransformStretchStretch(container);

            GameObject verticalWrapper = container.aEx_addChild(new GameObject("VerticalWrapper"));
            initTransformStretchStretch(verticalWrapper);
            // Spacing 0 and no forced height expansion let the LayoutElements decide the heights:
            // header and footer keep their preferred size while the scroll view takes the rest.
            var vlg = verticalWrapper.aEx_GetOrAddComponent<VerticalLayoutGroup>();
            vlg.spacing = 0;
            vlg.childAlignment = TextAnchor.UpperLeft;
            setDefaultLayoutGroupParams(vlg);
            vlg.childForceExpandHeight = false;

            container.aEx_GetOrAddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.Unconstrained;

            autoEnableUiInteractionForDirectChildrenOfCanvas(container);

            GameObject panel = newVerticalPanel();
            initTransformStretchStretch(panel);
            panel.GetComponent<VerticalLayoutGroup>().spacing = listItemSpacing;
            GameObject scrollWrapper = verticalWrapper.aEx_addChild(newScrollWrapper<PooledScrollRectV2>(panel));
            // flexibleHeight 1 makes the scroll view absorb all height left over after any
            // in-layout header and footer, which get flexibleHeight 0.
            applyLayoutElem(scrollWrapper, 1f, -1).flexibleHeight = 1f;

            // The pooled list factory fills the PooledScrollRectV2 with V items bound to the
            // entries of items.
            ListUiFactoryV2.createPooledListUi<T, V>(items, ui, this, scrollWrapper.GetComponent<PooledScrollRectV2>());
            scrollWrapper.aEx_GetOrAddComponent<RectMask2D>(); // Without explicitly adding the RectMask2D, the generation of the pooled list breaks somehow!

            if (header != null) {
                if (headerOnTopOfList) {
                    container.aEx_addChild(header);

                    // The overlaying header fades out when the list scrolls down and back in when
                    // it scrolls up.
                    if (autoAddAnimations) {
                        setupFadeoutFadeinAnimation(items, header);
                    }

                } else {
                    applyLayoutElem(header, 1f, -1).flexibleHeight = 0;
                    verticalWrapper.aEx_addChild(header, false, true);
                }
            }

            if (footer != null) {
                applyLayoutElem(footer, 1f, -1).flexibleHeight = 0;

                if (footerOnTopOfList) {
                    // An overlaying footer is anchored to the bottom of the container so it stays
                    // on the lower edge above the list.
                    initTransformStretchBottom(footer);
                    container.aEx_addChild(footer);

                    if (autoAddAnimations) {
                        // Only one element per list can get the scroll animation. If both header
                        // and footer overlay the list, the header is set up first and the footer's
                        // call returns false without adding anything.
                        setupFadeoutFadeinAnimation(items, footer);
                    }
                } else {
                    verticalWrapper.aEx_addChild(footer, false, true);
                }
            }

            container.aEx_GetOrAddComponent<Image>().color = usedColors.colorBg;
            return container;
        }

        /// <summary>Note that this method must be called before the header is added to the list UI</summary>
        private static bool setupFadeoutFadeinAnimation<T>(FilterableList<T> items, GameObject uiToFadeOut) {
            if (items.onNowScrollingDown != null || items.onNowScrollingUp != null) {
                return false;
            }

            var fAnim = uiToFadeOut.aEx_GetOrAddComponent<UiTranslateAnimation>();
            items.onNowScrollingDown = () => { fAnim.fadeOut(); };
            items.onNowScrollingUp = () => { fAnim.fadeIn(); };
            return true;
        }

        [Obsolete("Most probably you want to use DialogBoxOverlay.showOverlay(.. instead")]
        public GameObject newDefaultDialogBox(GameObject parentCanvas, int borderSizeInPx = 8, int padding = 16) {
            // Uses black at 80% opacity behind the box.
            return newDefaultDialogBox(parentCanvas, new Color(0, 0, 0, 0.8f), borderSizeInPx, padding);
        }

        /// <summary>
        /// Tints the whole parent canvas and makes it block raycasts so nothing behind the dialog
        /// can be clicked. The box is a vertical panel with 16 px spacing, the given padding and no
        /// bottom padding, wrapped in a scroll view inset by borderSizeInPx on every side. It
        /// returns the inner panel for the caller to fill.
        /// </summary>
        public GameObject newDefaultDialogBox(GameObject parentCanvas, Color colorBehindBox, int borderSizeInPx = 8, int padding = 16) {
            //field, that is grayed out
            parentCanvas.aEx_GetOrAddComponent<Image>().color = colorBehindBox;
            // This expects parentCanvas to already carry a CanvasGroup; only the Image is added
            // when absent.
            parentCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true; // Because we grayed out the image, we also do not want interactions anymore

            GameObject verticalPanel = newVerticalPanel(16, padding);
            verticalPanel.GetComponent<LayoutGroup>().padding.bottom = 0;
            addShadows(verticalPanel, shadowCount, 1, 1);
            verticalPanel.aEx_GetOrAddComponent<Image>().color = usedColors.colorBg;

            GameObject wrapper = parentCanvas.aEx_addChild(newScrollWrapper(verticalPanel));

            // Make wrapper fill screen width
            initTransformStretchMiddle(verticalPanel);
            wrapper.aEx_GetOrAddComponent<RectTransform>().aEx_setLeftRightTopBottom(borderSizeInPx);

            // On next update, adjust vertical scroll behaviour to keep height of content when possible
            MonoCommandFactory.execOnNextUpdate(wrapper, () =>
            {
                
                // After one update the content height is known. A box shorter than the screen
                // height gets vertical scrolling turned off and keeps its middle anchor, so it
                // stays centred. A taller box is anchored to the top so scrolling starts at its
                // first line.
                if (verticalPanel.GetComponent<RectTransform>().GetHeight() < Screen.height) {
                    wrapper.GetComponent<ScrollRectV2>().vertical = false;
                } else {
                    // This should only be set to top if the content is bigger than the space; otherwise we would override the middle anchor of the vertical panel
                    initTransformStretchTop(verticalPanel);
                }
            }, 1, 1);

            return verticalPanel;
        }

        public GameObject newScrollWrapper(GameObject child, bool verticalScroll = true) {
            // Uses a ScrollRectV2 as the scroll component.
            return newScrollWrapper<ScrollRectV2>(child, verticalScroll);
        }

        /// <summary>
        /// Creates a stretched wrapper that scrolls child along one axis only: vertical when
        /// verticalScroll is true, otherwise horizontal. When T is PooledScrollRectV2, addScrollbar
        /// returns without building a bar.
        /// </summary>
        public GameObject newScrollWrapper<T>(GameObject child, bool verticalScroll = true) where T : ScrollRect {
            // A default settings object supplies only the handle colour for addScrollbar.
            var dropDownSettings = new SimpleUiDropDownSettings();

            GameObject wrapper = new GameObject("ScrollWrapper");
            initTransformStretchStretch(wrapper);
            T scrollRect = wrapper.aEx_GetOrAddComponent<T>();
            scrollRect.vertical = verticalScroll;
            scrollRect.horizontal = !verticalScroll;
            scrollRect.scrollSensitivity = scrollWheelSpeed;
            // Show scrollbar only when neccessary
            scrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;

            // The child's RectTransform becomes the scrolled content, which is why the child is
            // parented under the wrapper right after.
            scrollRect.content = child.GetComponent<RectTransform>();

            wrapper.aEx_addChild(child);

            addScrollbar(scrollRect, dropDownSettings);
            autoEnableUiInteractionForDirectChildrenOfCanvas(wrapper);
            return wrapper;
        }

        public GameObject newSeperatorLine(float heightInPixels = 2f) {
            // The default line colour is the weak contrast colour against the background.
            return newSeperatorLine(usedColors.colorWeakContrastToBackground, heightInPixels);
        }

        /// <summary>
        /// A horizontal panel holding a flat colour image of the given height. The panel's padding
        /// surrounds the line, and shadows are only added on request.
        /// </summary>
        public GameObject newSeperatorLine(Color lineColor, float heightInPixels = 2f, bool addShaddow = false) {
            GameObject panel = newHorizontalPanel();
            GameObject line = panel.aEx_addChild(newImage(lineColor, heightInPixels));

            if (addShaddow) {
                addShadows(line, elemShadowCount, 1, 1);
            }

            return panel;
        }

        /// <summary>
        /// Turns a canvas into a world-space canvas whose width spans scale world units. The size
        /// comes from fixedPixelSize when both sides are positive, otherwise from calcBestSizeFor.
        /// A width-to-height ratio above 10 is logged and replaced by 440x440. With resetPosAndRot
        /// the local position and rotation are zeroed.
        /// </summary>
        public void placeScreenInWorldSpace(GameObject target, float scale = 1f, bool resetPosAndRot = true, Vector2 fixedPixelSize = default(Vector2)) {
            target.transform.localScale = new Vector3(0, 0, 0); // Set to 0 first, since we wont to calculate our size (and not the scales)

            // The Canvas is read from the target itself, or else from the target's parent.
            var c = target.GetComponent<Canvas>();
            // The Canvas is looked for on the target first and then on its parent.
            if (c == null) {
                c = target.aEx_GetParent().GetComponent<Canvas>();
            }
            c.worldCamera = Camera.main;
            c.renderMode = RenderMode.WorldSpace;
            RectTransform rectTransform = target.aEx_GetOrAddComponent<RectTransform>();
            Vector2 wh = fixedPixelSize;
            if (fixedPixelSize.x <= 0 || fixedPixelSize.y <= 0) {
                wh = calcBestSizeFor(target, target.GetComponent<RectTransform>());
            }

            // Only a ratio above 10 triggers the fallback; a very tall size, with a ratio near 0,
            // is not replaced.
            float largerScale = wh.x / wh.y;
            if (largerScale < 0) {
                largerScale = 1f / largerScale;
            }

            if (largerScale > 10) {
                var newSize = new Vector2(440, 440);
                Log.e("calcBestSizeFor calculated abnormal worldsize=" + wh + ", will instead use fallback=" + newSize);
                wh = newSize;
            }

            // We need both sides; otherwise RectTransformExtensions->GetHeight wont work
            if (wh.y < 0) {
                wh.y = wh.x;
            }
            rectTransform.SetWidth(wh.x);
            rectTransform.SetHeight(wh.y);
            if (resetPosAndRot) {
                rectTransform.localPosition = new Vector3(0, 0, 0);
                rectTransform.localRotation = new Quaternion();
            }

            float maxWidth = wh.x;

            // The scale is the world size divided by the pixel width. For a width of 440 and scale
            // 1 it is about 0.00227, so 440 px cover one world unit. A result above 100 or at most
            // 0 is logged but still applied.
            float newScale = scale / maxWidth;
            if (newScale > 100 || newScale <= 0) {
                Log.e("newScale=" + newScale + ", passed scale=" + scale + ", calculatedSize=" + wh);
            }
            target.transform.localScale = new Vector3(newScale, newScale, newScale);
        }

        /// <summary>
        /// Walks down single-child chains to the first object with zero or several children and
        /// measures it after a forced layout rebuild. The width gap to the outermost rect is then
        /// added to both sides, and a side that overshoots the outer size by less than 10% is
        /// snapped back to it. For an outer rect of 400x300 and a child of 360x200, the gap is 40,
        /// so the result is 400x240.
        /// </summary>
        public static Vector2 calcBestSizeFor(GameObject ui, RectTransform mostOuterTransform) {
            if (ui.aEx_GetChildCount() == 1) {
                return calcBestSizeFor(ui.aEx_GetChild(0), mostOuterTransform);
            }
            var myTr = ui.GetComponent<RectTransform>();
            forceCalculationOfSizeFor(myTr);
            Vector2 childSize = myTr.rect.size;
            Vector2 totalSize = mostOuterTransform.rect.size;
            float pixelDiff = totalSize.x - childSize.x;

            Vector2 bestSize = new Vector2();
            bestSize.x = childSize.x + pixelDiff;
            if (bestSize.x > totalSize.x && bestSize.x - totalSize.x < bestSize.x * 0.1f) {
                bestSize.x = totalSize.x;
            }

            bestSize.y = childSize.y + pixelDiff;
            if (bestSize.y > totalSize.y && bestSize.y - totalSize.y < bestSize.y * 0.1f) {
                bestSize.y = totalSize.y;
            }

            return bestSize;
        }

        /// <summary>
        /// Sometimes the auto calculation does not work, so we force the GameObject to preform a rebuild of its layout (which also calucaltes the size)
        /// </summary>
        /// <param name="r"></param>
        private static void forceCalculationOfSizeFor(RectTransform r) {
            if (r == null) {
                Log.e("Passed rect transform was null");
                return;
            }

            LayoutRebuilder.ForceRebuildLayoutImmediate(r);
        }

        [Obsolete("Dont call manually, is called by SimpleUiScreen automatically!")]
        public void setupAsCanvas(GameObject o) {
            o.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchStretch();
            Canvas c = o.aEx_GetOrAddComponent<Canvas>();
            c.renderMode = RenderMode.ScreenSpaceOverlay;
            c.worldCamera = Camera.main;
            c.pixelPerfect = false;
            c.sortingOrder = 1;
            // Interaction starts off. Panels built here turn their own interaction on once they
            // are parented directly under a Canvas.
            o.aEx_allowUiInteraction(false);
            setCanvasScale(o);
            addGraphicRaycaster(o);
            o.aEx_GetOrAddComponent<RectMask2D>();
            o.aEx_GetOrAddComponent<RectTransform>().aEx_setPosXPosY(0, 0);
            o.transform.localRotation = Quaternion.Euler(new Vector3());
        }

        /// <summary>
        /// Sets up raycasting for the canvas. Back-facing graphics are ignored, which matters once
        /// a canvas is rotated in world space, and 3D colliders in front of the UI block clicks on
        /// it.
        /// </summary>
        static void addGraphicRaycaster(GameObject target) {
            GraphicRaycaster gr = target.aEx_GetOrAddComponent<GraphicRaycaster>();
            gr.ignoreReversedGraphics = true;
            gr.blockingObjects = GraphicRaycaster.BlockingObjects.ThreeD;
        }

        [Obsolete("Pass the canvas object instead")]
        public static bool setCanvasScale(GameObject canvasGo) {
            return setCanvasScale(canvasGo.GetComponent<Canvas>());
        }

        /// Based on display dpi
        public static bool setCanvasScale(Canvas canvas) {
            if (canvas.initCanvasScalerBasedOnScreenSizeAndDpi(uiScaleFactor)) {
                // Ensure that we remove the old action listener, since this will cause the add listener twice otherwise
                EventBus.RemoveEventListener((object)canvas, "EventWindowResize");
                EventBus.AddEventListener((object)canvas, "EventWindowResize", () => {
                    canvas.initCanvasScalerBasedOnScreenSizeAndDpi(uiScaleFactor);
                });
                return true;
            }

            return false;
        }

        /// <summary>
        /// Allows to rescale all canvases in the scene, note that you may have to call setCanvasScale again afterwards 
        /// </summary>
        /// <param name="newUiScaleFactor"></param>
        public static void rescaleUI(float newUiScaleFactor) {
            foreach (CanvasScaler cs in Resources.FindObjectsOfTypeAll<CanvasScaler>()) {
                float w = cs.referenceResolution.x;
                float h = cs.referenceResolution.y;
                // Rescale to new size
                cs.referenceResolution = new Vector2(w * uiScaleFactor / newUiScaleFactor, h * uiScaleFactor / newUiScaleFactor);
            }
            uiScaleFactor = newUiScaleFactor;
        }

        public GameObject newProgressBar(int percent, Color barColor, float relativeWidth = 1f, float height = 5f) {
            // A Slider from 0 to 100 used only as a display: there is no handle, no colour
            // transition and no keyboard navigation.
            GameObject container = new GameObject("ProgressBar");
            Slider slider = container.aEx_GetOrAddComponent<Slider>();
            slider.maxValue = 100;
            slider.transition = Selectable.Transition.None;
            Navigation nav = slider.navigation;
            nav.mode = Navigation.Mode.None;
            slider.navigation = nav;
            GameObject bar = container.aEx_addChild(new GameObject("Fill"));
            bar.aEx_GetOrAddComponent<Image>().color = barColor;

            applyLayoutElem(container, relativeWidth, height);

            // The Fill child becomes the slider's fillRect; the Slider then sets its anchors from
            // the value.
            slider.fillRect = initTransformStretchTop(bar);
            // The value is set last, after fillRect, so the fill is sized right away. Values
            // outside 0 to 100 are clamped by the Slider.
            slider.value = percent;

            return container;
        }

        /// <summary>
        /// A plain colour block with a preferred height; newSeperatorLine uses it for its line.
        /// </summary>
        public GameObject newImage(Color color, float height, float relativeWidth = 1) {
            GameObject img = new GameObject("Image_ColorBg");
            img.aEx_GetOrAddComponent<Image>().color = color;

            applyLayoutElem(img, relativeWidth, height);
            return img;
        }

        public GameObject newImageSwitch(string imagePath, bool isActivated, Func<bool, bool> command) {
            return newImageSwitch(imagePath, isActivated, defaultElementHeight, command);
        }

        public GameObject newImageSwitch(string imagePath, bool isActivated, float height, Func<bool, bool> command) {
            return newImageSwitch(imagePath, isActivated, Color.white, Color.gray, 1f, height, command);
        }

        /// <summary>
        /// A clickable image whose tint shows an on/off state. A click calls command with the
        /// opposite state and takes over whatever it returns, so command can refuse by returning
        /// the old value. For example, from off, command(true) returning false keeps the inactive
        /// tint.
        /// </summary>
        public GameObject newImageSwitch(string imagePath, bool isActivated
            , Color activeTint, Color inactiveTint
            , float relativeWidth, float height, Func<bool, bool> command
            , Action<Action<bool>> onRemoteContrReady = null) {
            GameObject container = new GameObject("ImgBtn:" + Path.GetFileNameWithoutExtension(imagePath));

            var image = setupAsImage(container, imagePath, relativeWidth, height);
            bool currentState = isActivated;
            image.aEx_setColor(currentState ? activeTint : inactiveTint);

            setOnClick(container, (btn) => {
                bool boolean = command(!currentState);
                currentState = boolean;
                image.aEx_setColor(currentState ? activeTint : inactiveTint);
            });

            //Listen to switch contr commands (eg: auto-toggle)
            if (onRemoteContrReady != null) {
                // The remote setter changes state and tint without calling command, so outside
                // code can mirror a change without triggering it again.
                Action<bool> switchNewVal = delegate (bool newSwitchValue) {
                    currentState = newSwitchValue;
                    image.aEx_setColor(currentState ? activeTint : inactiveTint);
                };
                onRemoteContrReady(switchNewVal);
            }
            return container;
        }

        public GameObject newIconButtonWithText(string iconPath, string iconCaption
            , UnityAction<GameObject> onClick = null, float scalingFactor = 1f, float fadeInDuration = .5f) {
            return newIconButtonWithText(iconPath, iconCaption, usedColors.colorContrastToBackground, usedColors.colorButtonBg, onClick, scalingFactor, fadeInDuration);
        }

        /// <summary>
        /// Builds a vertical tile with an icon and a caption underneath. Spacing scales with the
        /// square of scalingFactor while padding and font size scale linearly: with a factor of 2,
        /// spacing is 8 * 4 = 32, padding 16 and font size 22. The tile background is only added
        /// when squareColor is not fully transparent.
        /// </summary>
        public GameObject newIconButtonWithText(string iconPath, string iconCaption, Color textColor, Color squareColor, UnityAction<GameObject> onClick
            , float scalingFactor = 1f, float fadeInDuration = 0.5f) {
            var buttonWrapperOuter = newVerticalPanel(defaultSpacing * scalingFactor * scalingFactor, (int)(defaultPadding * scalingFactor));
            // Removing the ContentSizeFitter lets the tile's height come from its parent layout
            // instead of from its children.
            buttonWrapperOuter.aEx_RemoveComponent<ContentSizeFitter>();
            if (squareColor.a > 0) {
                buttonWrapperOuter.aEx_GetOrAddComponent<Image>().color = squareColor;
            }
            setOnClick(buttonWrapperOuter, onClick);
            GameObject image = newImage(iconPath, defaultRelativeIconWidth);
            if (scalingFactor != 1f) {
                image.GetComponent<LayoutElement>().preferredHeight = (image.GetComponent<LayoutElement>().preferredHeight * scalingFactor);
            }

            addShadows(image, elemShadowCount, 1, 1);
            buttonWrapperOuter.aEx_addChild(image);

            // Staggers the fade-in by the tile's position among its siblings, with half a fade
            // duration per step, capped at 3. Sibling index 4 with duration 0.5 gives 1.0, and
            // index 20 gives 5, which is capped to 3. It is read when the animation asks for it,
            // so it uses the sibling index at that moment.
            Func<float> getDelayed = () => {
                float passedDelayed = buttonWrapperOuter.transform.GetSiblingIndex() * fadeInDuration / 2;
                if (passedDelayed > 3) {
                    passedDelayed = 3; // Limit the max. delay to three seconds
                }
                return passedDelayed;
            };

            image.aEx_GetOrAddComponent<FadeInViaScaleAnimation>().duration = fadeInDuration;
            image.aEx_GetOrAddComponent<FadeInViaScaleAnimation>().getDelayInMs = getDelayed;

            var captionGo = buttonWrapperOuter.aEx_addChild(newTextCaption(iconCaption, textColor, (int)(defaultFontSize * scalingFactor)));
            captionGo.aEx_GetOrAddComponent<FadeInViaScaleAnimation>().duration = fadeInDuration;
            captionGo.aEx_GetOrAddComponent<FadeInViaScaleAnimation>().getDelayInMs = getDelayed;

            return buttonWrapperOuter;
        }

        /// <summary>
        /// An image at icon width, clickable only when command is given, with element shadows
        /// unless turned off.
        /// </summary>
        public GameObject newIcon(string imagePath, UnityAction<GameObject> command = null, bool applyShaddow = true) {
            GameObject icon = newImage(imagePath, defaultRelativeIconWidth, command);

            if (applyShaddow) {
                addShadows(icon, elemShadowCount, 1, 1);
            }

            return icon;
        }

        /// <summary>
        /// Adds a 3 px accent-coloured strip anchored to the icon's bottom edge and pushed 1 px
        /// below it.
        /// </summary>
        public void addYellowLineToIcon(GameObject newIcon) {
            var border = newIcon.aEx_addChild(new GameObject("YellowLine"));
            border.aEx_GetOrAddComponent<Image>().color = usedColors.colorAccent;
            initTransformStretchBottom(border).aEx_setLeftRightTopBottom(0, 0, 0, -1).SetHeight(3);
        }

        /// <summary>
        /// This overload and the following ones each create an "Image" object, set it up from the
        /// given source and attach a click handler only when a command is passed.
        /// </summary>
        public GameObject newImage(string imagePath, float relativeWidth = 1, UnityAction<GameObject> command = null, float maxHeight = -1, float preferredWidth = 0) {
            GameObject container = new GameObject("Image");
            setupAsImage(container, imagePath, relativeWidth, maxHeight, (int)preferredWidth);

            if (command != null) {
                setOnClick(container, command);
            }

            return container;
        }

        public GameObject newImage(FileX imagePath, float relativeWidth, UnityAction<GameObject> command = null, float maxHeight = -1) {
            GameObject container = new GameObject("Image");
            setupAsImage(container, imagePath, relativeWidth, maxHeight);

            if (command != null) {
                setOnClick(container, command);
            }

            return container;
        }

        public GameObject newImageWithPrefferedWidth(string imagePath, float relativeWidth, int preferredWidth, UnityAction<GameObject> command = null, float maxHeight = -1) {
            GameObject container = new GameObject("Image");
            setupAsImage(container, imagePath, relativeWidth, maxHeight, preferredWidth);

            if (command != null) {
                setOnClick(container, command);
            }

            return container;
        }

        public GameObject newImage(Sprite sprite, float relativeWidth, UnityAction<GameObject> command = null, float maxHeight = -1) {
            GameObject container = new GameObject("Image");
            setupAsImage(container, sprite, relativeWidth, maxHeight);

            if (command != null) {
                setOnClick(container, command);
            }

            return container;
        }

        public GameObject newRawImage(Texture texture, float relativeWidth, UnityAction<GameObject> command = null, float maxHeight = -1) {
            GameObject container = new GameObject("RAWImage");
            // Delegates to setupAsRAWImage.
            setupAsRAWImage(container, texture, relativeWidth, maxHeight);

            if (command != null) {
                setOnClick(container, command);
            }
            return container;
        }

        [Obsolete("Pass a FileX object as the image path instead!")]
        private Image setupAsImage(GameObject image, String imagePath, float relativeWidth, float maxHeight = -1, int prefferedWidth = 0) {
            return setupAsImage(image, new FileX(imagePath), relativeWidth, maxHeight, prefferedWidth);
        }

        /// <summary>
        /// Loads the sprite and passes it on. When loading yields null, the object still gets an
        /// Image with no sprite, and setupAsImage skips the aspect settings and the fill resizing.
        /// </summary>
        private Image setupAsImage(GameObject image, FileX imagePath, float relativeWidth, float maxHeight = -1, int prefferedWidth = 0) {
            Sprite sprite = null;
            sprite = IO.loadAsset<Sprite>(imagePath);

            // Separate method call to be independent of the source the image
            return setupAsImage(image, sprite, relativeWidth, maxHeight, prefferedWidth);
        }

        /// <summary>
        /// The close button saves and closes the screen. onCloseCallback only runs when
        /// saveAndCloseScreen returns true.
        /// </summary>
        public GameObject newCloseButton(SimpleUiScreen ui, string closeText = "Close", Action onCloseCallback=null) {
            GameObject hp = newHorizontalPanel();
            hp.aEx_addChild(newButton(closeText, (btn) => {
                if (ui.saveAndCloseScreen()) {
                    if (onCloseCallback != null) {
                        onCloseCallback();
                    }
                }
            }));

            return hp;
        }

        public GameObject newTooltipContainer(int height, int width) {
            return newTooltipContainer(height, width, defaultPadding);
        }

        /// <summary>
        /// Creates an empty container of the given size. The TooltipPlacer is added one update
        /// later, after the caller has had the chance to parent the container.
        /// </summary>
        public GameObject newTooltipContainer(int height, int width, int targetPadding) {
            GameObject tooltipContainer = new GameObject("TooltipContainer");

            var lcv = tooltipContainer.aEx_GetOrAddComponent<RectTransform>();
            lcv.SetHeight(height);
            lcv.SetWidth(width);

            MonoCommandFactory.execOnNextUpdate(tooltipContainer, () =>
            {
                tooltipContainer.aEx_GetOrAddComponent<TooltipPlacer>().targetPadding = targetPadding;
            }, 1, 1);

            return tooltipContainer;
        }

        /// <summary>
        /// The cancel button is drawn as an outline (fillCenter off) with accent text, the primary
        /// button filled with the accent colour. Each callback only runs when the screen actually
        /// closed.
        /// </summary>
        public GameObject newCancelOkButtonsV2(SimpleUiScreen ui, string primaryActionText,
            Action onPrimaryActionCallback = null, string cancelText = "Cancel", Action onCancelCallback = null) {

            GameObject hp = newHorizontalPanel();
            var cancelButton = hp.aEx_addChild(newButton(cancelText, 1f,
                (go) => { if (ui.cancelAndCloseScreen()) {
                        onCancelCallback?.Invoke();
                    } }));

            cancelButton.GetComponent<Image>().fillCenter = false;
            cancelButton.GetComponentInChildren<Text>().color = usedColors.colorAccent;

            hp.aEx_addChild(newButton(primaryActionText, 1f, usedColors.colorAccent,
                (btn) => { if (ui.saveAndCloseScreen()) {
                        onPrimaryActionCallback?.Invoke();
                    } }));

            return hp;
        }

        [Obsolete("Use newCancelOkButtonsV2 instead")]
        public GameObject newCancelOkButtons(SimpleUiScreen ui, string cancelText = "Cancel", string okText = "Ok", Action onOkCallback = null, Action onCancelCallback = null) {
            GameObject hp = newHorizontalPanel();
            // The old variant splits the row with the golden-cut weights, giving cancel the short
            // part and ok the long part.
            hp.aEx_addChild(newBorderlessButton(cancelText, GOLDEN_CUT_SHORT_PART, usedColors.colorButtonText, (btn) => { if (ui.cancelAndCloseScreen()) {
                    if (onCancelCallback != null) {
                        onCancelCallback();
                    }
                } }));
            hp.aEx_addChild(newBorderlessButton(okText, GOLDEN_CUT_LONG_PART, (btn) => { if (ui.saveAndCloseScreen()) {
                    if (onOkCallback != null) {
                        onOkCallback();
                    }
                } }));
            return hp;
        }

        /// <summary>
        /// Key and value texts share a row in the golden-cut proportion unless other weights are
        /// given.
        /// </summary>
        public GameObject newKeyValuePair(string key, string value, float wKey = GOLDEN_CUT_SHORT_PART, float wValue = GOLDEN_CUT_LONG_PART) {
            GameObject hp = newHorizontalPanel();
            hp.aEx_addChild(newText(key, wKey));

            hp.aEx_addChild(newText(value, wValue));

            return hp;
        }

        /// <summary>
        /// The container clips its content through RectMask2D at the given height. The image is
        /// stretched to fill the container, and a non-empty caption is overlaid on top of it.
        /// </summary>
        public GameObject newImage(FileX imagePath, string imageCaption, float imageHeightInPx, UnityAction<GameObject> onClick = null, float relativeWidth = 1f) {
            GameObject container = new GameObject("ImageContainer");
            applyLayoutElem(container, relativeWidth, imageHeightInPx);
            container.aEx_GetOrAddComponent<RectMask2D>();

            GameObject image = new GameObject("Image");
            initTransformStretchStretchV2(image);
            setupAsImage(image, imagePath, relativeWidth);
            container.aEx_addChild(image);

            if (onClick != null) {
                setOnClick(container, onClick);
            }

            if (!imageCaption.isNullOrEmpty()) {
                GameObject captionBg = new GameObject("ImageCaption");
                container.aEx_addChild(captionBg);
                initTransformStretchStretchV2(captionBg);

                float padd = defaultPadding;
                // offsetMin insets the caption from the left and bottom edges by defaultPadding,
                // so with lower-left alignment the text sits just inside the corner.
                captionBg.aEx_GetOrAddComponent<RectTransform>().offsetMin = new Vector2(padd, padd);

                setupAsText(captionBg, imageCaption, usedColors.colorContrastToBackground, defaultSubcaptionFontSize, TextAnchor.LowerLeft);
                // The Shadow keeps the caption readable on top of the image.
                captionBg.aEx_GetOrAddComponent<Shadow>().effectColor = usedColors.colorShadows;
            }

            return container;
        }

        public GameObject newActionbar(SimpleUiScreen ui, string title, TextAnchor titlePos = TextAnchor.MiddleLeft) {
            // Uses the primary colour as the action bar background.
            return newActionbar(ui, title, usedColors.colorPrimary, titlePos);
        }

        public GameObject newActionbar(SimpleUiScreen ui, string title, Color actionbarBgColor, TextAnchor titlePos = TextAnchor.MiddleLeft) {
            return newActionbar(title, actionbarBgColor, ui, true, titlePos);
        }

        public GameObject newActionbar(SimpleUiScreen ui, string title, bool enforceBackButton) {
            // Always passes showBackButton true; enforceBackButton decides whether a back button
            // appears even without a previous screen.
            return newActionbar(title, usedColors.colorPrimary, ui, true, TextAnchor.MiddleLeft, enforceBackButton);
        }

        /// <summary>
        /// A horizontal bar with an optional back button on the left, a caption that takes the
        /// remaining width and a shadowed coloured background.
        /// </summary>
        public GameObject newActionbar(string title, Color actionbarColor, SimpleUiScreen ui, bool showBackButton = true,
            TextAnchor titlePos = TextAnchor.MiddleLeft, bool enforceBackButton = false, float shadowDirectionX = 0,
            float shadowDirectionY = 1f) {
            GameObject actionbar = newHorizontalPanel();

            if ((showBackButton | enforceBackButton) && ui != null) {
                // The back button is added right away when it is enforced or a previous screen
                // exists. Otherwise the check is repeated one update later through
                // newDefaultBackButton.
                if (enforceBackButton || ui.hasPreviousScreen()) {
                    actionbar.aEx_addChild(newDefaultBackButton(ui, enforceBackButton), false, true);
                } else {
                    MonoCommandFactory.execOnNextUpdate(actionbar, () =>
                    {
                        actionbar.aEx_addChild(newDefaultBackButton(ui, enforceBackButton), false, true);
                    }, 1, 1); // Maybe the screen will be opened the next frame, so wait another update
                }
            }

            Color color = usedColors.colorContrastToPrimary;
            // Caption should take the rest
            actionbar.aEx_addChild(newTextCaption(title, color, -1, titlePos, 1f - defaultRelativeIconWidth, defaultElementHeight));

            Image img = actionbar.aEx_GetOrAddComponent<Image>();
            addShadows(actionbar, shadowCount, shadowDirectionX, shadowDirectionY);
            img.color = actionbarColor;
            return actionbar;
        }

        [Obsolete("Dont use this method, instead create a OnCancelListener and add it to the UI, otherwise cancel events like the physical back-button of the device will behave different to the virtual Back Button!")]
        public GameObject newDefaultBackButton(SimpleUiScreen ui, bool enforceBackButton = false) {
            // Returns null when no previous screen exists and the button is not enforced.
            if ((!enforceBackButton && !ui.hasPreviousScreen())) {
                return null;
            }

            // The click cancels and closes the screen.
            return newDefaultBackButton((a) => {
                ui.cancelAndCloseScreen();
            });
        }

        [Obsolete("Dont use this method, instead create a OnCancelListener and add it to the UI, otherwise cancel events like the physical back-button of the device will behave different to the virtual Back Button!")]
        public GameObject newDefaultBackButton(UnityAction<GameObject> onBackClicked) {
            GameObject icon = newIcon("RenraVo/SimpleUi/Icons/white/toolbar/backWithoutRing", onBackClicked);
            return icon;
        }

        [Obsolete("use the addShadows-method instead and specify the nr of shaddows")]
        public GameObject addShadow(GameObject target, float shadowDirectionX = 1, float shadowDirectionY = 1) {
            // Uses the factory's shadowCount.
            return addShadows(target, shadowCount, shadowDirectionX, shadowDirectionY);
        }

        /// <summary>
        /// Stacks count Shadow components on the target. Nothing is added if it already has any
        /// Shadow. The offsets alternate sides and sink further: i=0 gives (0,-1), i=1 gives
        /// (-0.9,-1.5) and i=2 gives (1.8,-2), each multiplied by the direction arguments.
        /// </summary>
        public GameObject addShadows(GameObject target, int count, float shadowDirectionX = 1, float shadowDirectionY = 1) {
            if (target.GetComponent<Shadow>() != null) {
                // Dont place shadows twice
                return target;
            }

            for (int i = 0; i < count; i++) {
                var s = target.AddComponent<Shadow>();

                float xShadow = (1 + (i % 2) * -2) * .9f * i;
                float yShadow = -1f - 0.5f * i;

                s.effectDistance = new Vector2(shadowDirectionX * xShadow, shadowDirectionY * yShadow);
                s.effectColor = usedColors.colorShadows;
            }

            return target;
        }

        public UIEffect addShaddowV2Outline(GameObject target, int size = 10, bool outline = true, float alpha = .25f) {
            // Outline mode at 25% opacity by default.
            return addShaddowV2(target, new Vector2(size, -size), outline, alpha);
        }

        public UIEffect addShaddowV2LeftBottom(GameObject target, int size = 10, bool outline = false, float alpha = .5f) {
            // Same offset as the outline variant, but in shadow mode at 50% opacity by default.
            return addShaddowV2(target, new Vector2(size, -size), outline, alpha);
        }

        /// <summary>
        /// Adds a blurred UIEffect shadow to the first Image found on the target or its children.
        /// size is the effect distance, so (10,-10) means 10 to the right and 10 down, drawn in
        /// black at the given alpha.
        /// </summary>
        public UIEffect addShaddowV2(GameObject target, Vector2 size, bool outline, float alpha) {
            UIEffect com = target.GetComponentInChildren<Image>().gameObject.aEx_GetOrAddComponent<UIEffect>();
            com.shadowMode = outline ? UIEffect.ShadowMode.Outline : UIEffect.ShadowMode.Shadow;

            Color c = Color.black;
            c.a = alpha;
            com.shadowColor = c;
            com.blurMode = UIEffect.BlurMode.FastBlur5x5;
            com.shadowBlur = 2.6f;
            com.effectDistance = size;

            return com;
        }

        /// <summary>
        /// The object name carries up to 13 characters of the text for identification.
        /// relativeWidth sets the flexible width, and the preferred height is left unset.
        /// </summary>
        public GameObject newText(string textString, float relativeWidth = 1f) {
            GameObject container = new GameObject("Text '" + getFirstCharsOf(textString, 13) + "'");
            setupAsText(container, textString);
            applyLayoutElem(container, relativeWidth, -1);

            return container;
        }

        /// <summary>
        /// Uses the contrast-to-background colour.
        /// </summary>
        public GameObject newTextCaption(string textString, int fontSize = -1, TextAnchor alignment = TextAnchor.MiddleCenter, float relativeWidth = 1f) {
            return newTextCaption(textString, fontSize, alignment, usedColors.colorContrastToBackground, relativeWidth);
        }

        public GameObject newTextCaption(string textString, Color textColor, int fontSize = -1, TextAnchor alignment = TextAnchor.MiddleCenter, float relativeWidth = 1f, float preferredHeight = -1) {
            return newTextCaption(textString, fontSize, alignment, textColor, relativeWidth, true, preferredHeight);
        }

        /// <summary>
        /// Wraps the caption text in an unpadded vertical panel and puts width and height on that
        /// panel. A negative font size becomes defaultCaptionFontSize.
        /// </summary>
        private GameObject newTextCaption(string textString, int fontSize, TextAnchor alignment, Color captionColor, float relativeWidth = 1f,
            bool removeTopBottomPadding = true, float preferredHeight = -1f) {
            if (fontSize < 0) {
                fontSize = defaultCaptionFontSize;
            }


            GameObject container = newVerticalPanel(-1, 0);
            GameObject caption = container.aEx_addChild(new GameObject("Caption"));
            setupAsText(caption, textString, captionColor, fontSize, alignment);
            applyLayoutElem(container, relativeWidth, preferredHeight);

            if (removeTopBottomPadding) {
                var lg = container.GetComponent<LayoutGroup>();
                RectOffset padd = lg.padding;
                padd.top = 0;
                padd.bottom = 0;
            }

            return container;
        }

        /// <summary>
        /// Cuts the text to nrOfChars characters and appends ".." only when something was cut.
        /// "Hello wonderful world" becomes "Hello wonderf..", a 13-character string stays as it is,
        /// and null or empty input is returned unchanged.
        /// </summary>
        private string getFirstCharsOf(string textString, int nrOfChars = 13) {
            if (textString.isNullOrEmpty()) {
                return textString;
            }
            if (textString.Length < nrOfChars) {
                nrOfChars = textString.Length;
            }

            string result = textString.Substring(0, nrOfChars);

            if (textString.Length > nrOfChars) {
                result += "..";
            }

            return result;
        }

        public GameObject newWarningText(string text, float iconWeight = -1, TextAnchor alignment = TextAnchor.MiddleCenter) {
            return newWarningText(text, usedColors.colorWarningText, iconWeight, alignment);
        }

        /// <summary>
        /// Every Graphic in the row, including the icon and the text, gets the warning colour, and
        /// the container gets the warning background.
        /// </summary>
        public GameObject newWarningText(string text, Color warningColor, float iconWeight = -1,
            TextAnchor alignment = TextAnchor.MiddleCenter) {
            GameObject c = newTextWithImage("RenraVo/SimpleUi/Icons/white/ic_warning", text, iconWeight, alignment, 8, 8);

            foreach (Graphic g in c.GetComponentsInChildren<Graphic>()) {
                g.color = warningColor;
            }
            c.aEx_GetOrAddComponent<Image>().color = usedColors.colorWarningBackground;

            return c;
        }


        /// <summary>
        /// An icon and a text side by side in a horizontal panel. A negative iconWeight becomes
        /// defaultRelativeIconWidth, and the text gets 1 minus the icon weight.
        /// </summary>
        public GameObject newTextWithImage(string iconPath, string text, float iconWeight = -1, TextAnchor alignment = TextAnchor.MiddleCenter,
            int padding = 8, int spacing = 8) {
            if (iconWeight < 0) {
                iconWeight = defaultRelativeIconWidth;
            }

            GameObject container = newHorizontalPanel(padding, spacing, alignment);
            GameObject image = container.aEx_addChild(newImage(iconPath, iconWeight, null, defaultElementHeight));
            addShadows(image, elemShadowCount, 1, 1);
            container.aEx_addChild(newText(text, 1f - iconWeight));

            return container;
        }

        public GameObject newButtonWithImage(string iconPath, string text, UnityAction<GameObject> clickAction, float iconWeight = -1
            , float relativeWidth = 1f, bool useShadowOnImage = true) {
            GameObject container;
            GameObject image;
            GameObject captionContainer;
            // The shared setup builds the button; this overload only tints the caption with the
            // button text colour.
            iconWeight = setupButtonWithImage(iconPath, text, clickAction, iconWeight, relativeWidth, useShadowOnImage, out container, out image, out captionContainer);
            captionContainer.GetComponent<Text>().color = usedColors.colorButtonText;
            return container;
        }

        public GameObject newButtonWithImage(string iconPath, string text, UnityAction<GameObject> clickAction, Color foregroundColor, float iconWeight = -1
           , float relativeWidth = 1f, bool useShadowOnImage = true) {

            GameObject container;
            GameObject image;
            GameObject captionContainer;
            // This overload tints both the icon and the caption with foregroundColor.
            iconWeight = setupButtonWithImage(iconPath, text, clickAction, iconWeight, relativeWidth, useShadowOnImage, out container, out image, out captionContainer);
            image.GetComponent<Image>().color = foregroundColor;
            captionContainer.GetComponent<Text>().color = foregroundColor;
            return container;
        }

        /// <summary>
        /// Builds wrapper &gt; horizontal row &gt; icon and text. The wrapper carries the sliced
        /// background, the click handler and the shadows. The background is disabled, not removed,
        /// when the button colour is fully transparent. Returns the effective icon weight and hands
        /// out the three objects so overloads can recolour them.
        /// </summary>
        private float setupButtonWithImage(string iconPath, string text, UnityAction<GameObject> clickAction
            , float iconWeight, float relativeWidth, bool useShadowOnImage, out GameObject wrapper, out GameObject i, out GameObject b) {
            if (iconWeight < 0) {
                iconWeight = defaultRelativeIconWidth;
            }

            float height = defaultElementHeight;
            wrapper = new GameObject("Button " + text);

            applyLayoutElem(wrapper, relativeWidth, height);

            var hasBgColor = usedColors.colorButtonBg.a > 0;
            Image bg = setBackground(wrapper, defaultButtonBg, usedColors.colorButtonBg);
            if (!hasBgColor) {
                bg.enabled = false;
            }

            setOnClick(wrapper, clickAction);
            addShadows(wrapper, elemShadowCount, 1, 1);

            GameObject inner = wrapper.aEx_addChild(newHorizontalPanel());
            inner.GetComponent<HorizontalLayoutGroup>().childForceExpandHeight = true;
            applyLayoutElem(inner, 1f, height);
            i = inner.aEx_addChild(newImage(iconPath, iconWeight, null, height));
            if (useShadowOnImage) {
                addShadows(i, elemShadowCount, 1, 1);
            }
            b = inner.aEx_addChild(newText(text, 1f - iconWeight));
            return iconWeight;
        }

        private Text setupAsText(GameObject target, string text, int fontSize = -1, TextAnchor alignment = TextAnchor.MiddleLeft, bool resizeTextForBestFit = true) {
            return setupAsText(target, text, usedColors.colorContrastToBackground, fontSize, alignment, resizeTextForBestFit);
        }

        /// <summary>
        /// Sets up a Text with the default font. A negative size becomes defaultFontSize. Best fit,
        /// ranging from MIN_TEXT_SIZE to the chosen size, is only enabled when the size is not 0
        /// and best fit is requested. Input-field texts pass false so their size stays fixed.
        /// </summary>
        private Text setupAsText(GameObject target, string text, Color color, int fontSize = -1, TextAnchor alignment = TextAnchor.MiddleLeft,
            bool resizeTextForBestFit = true) {
            Text t = target.aEx_GetOrAddComponent<Text>();
            t.text = text;
            t.font = defaultFont;
            t.alignment = alignment;
            t.color = color;

            if (fontSize < 0) {
                fontSize = defaultFontSize;
            }

            t.fontSize = fontSize;

            if (fontSize != 0 & resizeTextForBestFit) {
                t.resizeTextForBestFit = true;
                t.resizeTextMaxSize = fontSize;
                t.resizeTextMinSize = MIN_TEXT_SIZE;
            }

            return t;
        }

        public GameObject newCheckbox(string textString, bool currentValue, Func<bool, bool> callback, Func<bool, bool> onValueChanged = null) {
            // Uses the checkbox fill and frame sprites.
            return newCheckbox(textString, currentValue, callback,
                "RenraVo/MaterialUi/Images/Checkbox/checkbox_200%",
                "RenraVo/MaterialUi/Images/Checkbox/checkboxframe_thin_200%"
                , onValueChanged);
        }

        public GameObject newRadioButton(string textString, bool currentValue, Func<bool, bool> callback, Func<bool, bool> onValueChanged = null) {
            // Uses the same builder as the checkbox with dot and ring sprites, so it only becomes
            // exclusive once it is put in a ToggleGroup, for example through
            // setupAsToggleRadioGroup.
            return newCheckbox(textString, currentValue, callback,
                "RenraVo/MaterialUi/Images/Radio/radio_dot_200%",
                "RenraVo/MaterialUi/Images/Radio/radio_ring_200%"
                , onValueChanged);
        }

        /// <summary>
        /// The Toggle sits on the whole row, so clicking the text also flips it. The unchecked
        /// image is the target graphic that gets tinted, and the checked image, scaled to 0.9
        /// inside it, is the graphic the Toggle shows or hides according to isOn.
        /// </summary>
        public GameObject newCheckbox(string textString, bool currentValue, Func<bool, bool> callback, string ic_checkedState, string ic_uncheckedState
            , Func<bool, bool> onValueChanged = null) {
            GameObject container = newHorizontalPanel();
            Toggle t = container.aEx_GetOrAddComponent<Toggle>();
            setupToggle(t, currentValue, callback, onValueChanged);
            t.setTransitionColors(usedColors.colorButtonBg, usedColors.colorAccent);

            if (textString != null) {
                container.aEx_addChild(newText(textString));
            }

            GameObject backgroundImage = container.aEx_GetOrAddChild("ToggleBackground");
            backgroundImage.aEx_GetOrAddComponent<RectTransform>().aEx_setScale(1f);
            // A zero-padding layout group lets the background container take the size of its
            // image, which has weight 0.11.
            initAsHorizontalLayoutGroup(backgroundImage, 0, 0);// make the containers width/height adapt to the image's size of 0.11f

            t.targetGraphic = setupAsImage(backgroundImage, ic_uncheckedState, 0.11f);
            GameObject image = backgroundImage.aEx_GetOrAddChild("Checkmark");
            Image img = setupAsImage(image, ic_checkedState, 0.10f);
            
            image.aEx_GetOrAddComponent<RectTransform>().aEx_setScale(0.9f);
            img.color = usedColors.colorButtonBg;
            t.graphic = img;

            return container;
        }

        /// <summary>
        /// isOn is only written when it differs, so an equal value changes nothing. On save, an
        /// unchanged state returns true without calling callback. Otherwise callback decides, and
        /// on success the accepted state becomes the new reference for later saves.
        /// </summary>
        public static void setupToggle(Toggle toggle, bool currentValue, Func<bool, bool> callback, Func<bool, bool> onValueChanged = null) {
            if (toggle.isOn != currentValue) {
                toggle.isOn = currentValue;
            }

            if (callback != null) {
                toggle.gameObject.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => {
                    if (currentValue == toggle.isOn) {
                        return true;
                    }
                    
                    if (callback(toggle.isOn)) {
                        currentValue = toggle.isOn;
                        return true;
                    }

                    return false;
                };
            }

            toggle.setOnValueChangedAction(onValueChanged);
        }

        /// <summary>
        /// Loads the checkbox prefab and sets up its Toggle. With null text the prefab itself is
        /// returned. Otherwise it goes into a row after the text, and the panel gets a Toggle from
        /// CopyCloneHelper.CopyCloneInto whose target graphic is a NonDrawingRaycastTargetGraphic
        /// on the panel.
        /// </summary>
        public GameObject newCheckboxV2(string textString, bool currentValue, Func<bool, bool> callback, Func<bool, bool> onValueChanged = null) {
            var prefab = IO.loadPrefab("RenraVo/SimpleUi/UiPrefabs/DefaultCheckBoxV2");

            Toggle toggle = prefab.GetComponent<Toggle>();
            setupToggle(toggle, currentValue, callback, onValueChanged);

            if (textString == null) {
                return prefab;
            }
            
            var panel = newHorizontalPanel();
            panel.aEx_addChild(newText(textString));
            panel.aEx_addChild(prefab);

            Toggle t = CopyCloneHelper.CopyCloneInto(toggle, panel);
            t.targetGraphic = panel.aEx_GetOrAddComponent<NonDrawingRaycastTargetGraphic>();
            return panel;
        }

        [Obsolete("Use v2 instead!")]
        public GameObject newInputField(string name, float relativeWidth, string currentValue, Func<string, bool> onSaveCallback
            , UnityAction<string> onValueChanged = null) {
            GameObject container = new GameObject("InputField");
            // The input is built inside the container and then given the default element height
            // and the relative width.
            setupAsInputFieldMaterialUi(container, name, currentValue, onSaveCallback, onValueChanged);
            applyLayoutElem(container, relativeWidth, defaultElementHeight);
            return container;
        }

        /// <summary>
        /// Loads the input prefab, sizes it through its LayoutElement and shows name as the
        /// placeholder. An empty or null currentValue leaves the prefab's text as it is. The save
        /// check is wired through setupSaveListenerForInputField.
        /// </summary>
        public GameObject newInputFieldV2(string name, float relativeWidth, string currentValue, Func<string, bool> onSaveCallback
            , UnityAction<string> onValueChanged = null, InputField.ContentType contentType = InputField.ContentType.Autocorrected) {

            var inputFieldGO = IO.loadPrefab("RenraVo/SimpleUi/UiPrefabs/DefaultInputField");

            var inputFieldGOLayoutElem = inputFieldGO.aEx_GetOrAddComponent<LayoutElement>();
            inputFieldGOLayoutElem.flexibleWidth = relativeWidth;
            inputFieldGOLayoutElem.preferredHeight = defaultElementHeight;

            InputField inputField = inputFieldGO.GetComponentInChildren<InputField>();
           (inputField.placeholder as Text).text = name;

            if (!currentValue.isNullOrEmpty()) {
                inputField.text = currentValue;
            }

            inputField.contentType = contentType;
            if (onValueChanged != null) {
                inputField.onValueChanged.AddListener(onValueChanged);
            }

            setupSaveListenerForInputField(inputField, currentValue, onSaveCallback);

            return inputFieldGO;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, save returns true without calling the callback
        /// only when the text is non-empty and equals oldValue; in every other case the callback
        /// decides. Old "a" with text "a" gives true directly, while old "" with text "" still
        /// calls onSaveCallback("").
        /// </summary>
        public static void setupSaveListenerForInputField(InputField inputField, String oldValue, Func<string, bool> onSaveCallback) {
            if (onSaveCallback != null) {
                inputField.gameObject.aEx_GetOrAddComponent<OnSaveListener>().onSave = () =>
                    !inputField.text.isNullOrEmpty() && oldValue == inputField.text || (onSaveCallback(inputField.text));
            }
        }

        public void setBackgroundToNonFilledDefaultButtonBg(GameObject horizontalPanel, Color backgroundColor) {
            // Puts the default button background on the panel but draws only its border, since the
            // centre is not filled.
            setBackground(horizontalPanel, defaultButtonBg, backgroundColor).fillCenter = false;
        }

        /// <summary>
        /// Builds container &gt; Placeholder, InputText, DisplayText &gt; Line &gt; ActiveLine,
        /// with the container inset 8 px inside outerWrapper. The placeholder is a band at the top,
        /// maxTextSize (20) tall, with text at 80% of that (16). ActiveLine starts with an X scale
        /// of 0. Save returns true when the text still equals currentValue and calls the callback
        /// otherwise.
        /// </summary>
        private void setupAsInputFieldMaterialUi(GameObject outerWrapper, String name, String currentValue, Func<string, bool> onSaveCallback
            , UnityAction<string> onValueChanged = null) {
            GameObject container = outerWrapper.aEx_addChild(new GameObject("MaterialInputField"));
            container.aEx_GetOrAddComponent<RectTransform>().aEx_init(.5f, .5f, 0, 0, 1f, 1).aEx_setLeftRightTopBottom(8);

            GameObject placeholder = container.aEx_addChild(new GameObject("Placeholder"));
            int maxTextSize = 20;
            int minTextSize = (int)(maxTextSize * 0.8f);
            float yMultiplierOfContainer = 1f;
            placeholder.aEx_GetOrAddComponent<RectTransform>().aEx_init(0, 1, 0, 1, 1, 1).aEx_setLeftRightTopBottom(0, 0, 0, -maxTextSize);
            setupAsText(placeholder, name, minTextSize, TextAnchor.UpperLeft, false);

            GameObject inputArea = container.aEx_addChild(new GameObject("InputText (do not modify)"));
            initTransformStretchStretch(inputArea);
            // A font size of 0 with best fit off leaves the typed text's size at 0 as set here.
            Text textInput = setupAsText(inputArea, "", 0, TextAnchor.UpperLeft, false);
            textInput.supportRichText = false;

            GameObject txtToAnim = container.aEx_addChild(new GameObject("DisplayText"));
            txtToAnim.aEx_GetOrAddComponent<RectTransform>().aEx_init(.5f, 1, 0, 0, 1f, 1);
            setupAsText(txtToAnim, "", minTextSize, TextAnchor.UpperLeft, false);

            GameObject line = txtToAnim.aEx_addChild(new GameObject("Line"));
            line.aEx_GetOrAddComponent<RectTransform>().aEx_init(.5f, 0, 0, 0, 1f, 0).aEx_setHeightPosYWidthPosX(1f, maxTextSize *
                                                                                                                yMultiplierOfContainer);
            line.aEx_GetOrAddComponent<Image>().color = Color.black;

            GameObject activeLine = line.aEx_addChild(new GameObject("ActiveLine"));
            activeLine.aEx_GetOrAddComponent<RectTransform>().aEx_init(.5f, .5f, .5f, 0, .5f, 0).aEx_setHeightPosYWidthPosX(3, 1f).aEx_setScale(0, 1, 1);
            activeLine.aEx_GetOrAddComponent<Image>().color = Color.white;

            InputField input = container.aEx_GetOrAddComponent<InputField>();
            container.aEx_GetOrAddComponent<InputFieldConfig>();
            input.transition = Selectable.Transition.None;
            input.textComponent = textInput;
            input.shouldHideMobileInput = false;

            if (currentValue != null) {
                input.text = currentValue;
            }

            if (onValueChanged != null) {
                input.onValueChanged.AddListener(onValueChanged);
            }

            if (onSaveCallback != null) {
                container.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => currentValue == input.text || onSaveCallback(input.text);
            }
        }

        public GameObject newInputFieldMultiLine(string name, float relativeWidth, string currentValue, Func<string, bool> onSaveCallback
            , UnityAction<string> onValueChanged = null) {
            // The container holds both the Text that shows the typed input and the InputField, and
            // it keeps its preferred height unset so a layout can size it.
            GameObject container = new GameObject("InputField");
            applyLayoutElem(container, relativeWidth, -1);

            Text textInput = setupAsText(container, "", defaultFontSize, TextAnchor.UpperLeft, false);
            textInput.supportRichText = false;

            InputField input = container.aEx_GetOrAddComponent<InputField>();

            GameObject placeHolder = container.aEx_addChild(new GameObject("PlaceHolder Text: " + name));
            initTransformStretchStretch(placeHolder);
            Text placeHolderTxt = setupAsText(placeHolder, name, -1, TextAnchor.UpperLeft, false);
            placeHolderTxt.color = usedColors.colorWeakContrastToBackground;
            GameObject line = container.aEx_addChild(new GameObject("Line"));

            // A 1 px black underline stretched along the bottom edge.
            RectTransform tr = line.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchBottom();
            tr.sizeDelta = new Vector2(tr.sizeDelta.x, 1);
            line.aEx_GetOrAddComponent<Image>().color = Color.black;

            input.placeholder = placeHolderTxt;
            input.textComponent = textInput;
            // MultiLineNewline makes Enter insert a line break instead of ending the edit.
            input.lineType = InputField.LineType.MultiLineNewline;
            if (currentValue != null) {
                input.text = currentValue;
            }

            // On every change, the caret object named "InputField Input Caret" next to the input
            // is destroyed before the caller's handler runs.
            input.onValueChanged.AddListener((newValue) => {
                input.gameObject.aEx_GetParent().aEx_GetChild("InputField Input Caret").aEx_destroy(); // Remove Caret's destructive scrolling, see:  https://answers.unity.com/questions/380450/inputfield-auto-scroll-position.html
                if (onValueChanged != null) {
                    onValueChanged(newValue);
                }
            });

            if (onSaveCallback != null) {
                // Save returns true when the text still equals currentValue and calls the callback
                // otherwise.
                container.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => currentValue == input.text || onSaveCallback(input.text);
            }

            return container;
        }

        /// <summary>
        /// Places a 3D object inside a UI layout slot. It is scaled so its largest bounds side
        /// equals preferredHeight, then its bounds are measured again and its local position is set
        /// to minus their centre, which centres it in the slot. For example, a largest side of 2
        /// and preferredHeight 100 give a scale of 50.
        /// </summary>
        public GameObject newUiWrapperFor3dObject(GameObject objWith3dShape, float relativeWidth, float preferredHeight) {
            GameObject target = new GameObject();
            applyLayoutElem(target, relativeWidth, preferredHeight);
            target.aEx_addChild(objWith3dShape);

            Bounds b = objWith3dShape.aEx_getBounds();
            float maxSise = b.size.x;
            if (b.size.y > maxSise) {
                maxSise = b.size.y;
            }

            if (b.size.z > maxSise) {
                maxSise = b.size.z;
            }

            RectTransform tr = objWith3dShape.aEx_GetOrAddComponent<RectTransform>();
            tr.aEx_setScale(preferredHeight / maxSise);
            b = objWith3dShape.aEx_getBounds();

            tr.transform.localPosition = -1 * b.center;
            return target;
        }

        public GameObject newBorderlessButton(string textOnButton, UnityAction<GameObject> command) {
            return newBorderlessButton(textOnButton, 1f, command);
        }

        public GameObject newBorderlessButton(string textOnButton, float relativeWidth, UnityAction<GameObject> command) {
            return newBorderlessButton(textOnButton, relativeWidth, usedColors.colorAccent, command);
        }

        /// <summary>
        /// A regular button whose background image is disabled, leaving only the coloured text.
        /// </summary>
        public GameObject newBorderlessButton(string textOnButton, float relativeWidth, Color textColor, UnityAction<GameObject> command) {
            var g = newButton(textOnButton, relativeWidth, command);
            g.GetComponent<Image>().enabled = false;
            g.GetComponentInChildren<Text>().color = textColor;
            return g;
        }

        public GameObject newButton(string textOnButton, UnityAction<GameObject> command) {
            return newButton(textOnButton, 1f, command);
        }

        public GameObject newButton(string textOnButton, float relativeWidth, UnityAction<GameObject> command) {
            return newButton(textOnButton, relativeWidth, usedColors.colorButtonBg, command);
        }

        /// <summary>
        /// The object name includes the button text. The button gets element shadows, a flexible
        /// width and the default height.
        /// </summary>
        public GameObject newButton(string textOnButton, float relativeWidth, Color buttonBgColor, UnityAction<GameObject> command) {
            var button = new GameObject("Button:" + textOnButton);
            setupAsButton(button, textOnButton, buttonBgColor, command);
            addShadows(button, elemShadowCount, 1, 1);

            applyLayoutElem(button, relativeWidth, defaultElementHeight);

            return button;
        }

        /// <summary>
        /// The label fills the button. When the default button text colour lacks contrast against
        /// the background, ColorUtil's contrasting version is used instead.
        /// </summary>
        private void setupAsButton(GameObject target, string textOnButton, Color buttonBgColor, UnityAction<GameObject> command) {
            var hasBgColor = buttonBgColor.a > 0;
            Image bg = setBackground(target, defaultButtonBg, buttonBgColor);
            if (!hasBgColor) {
                bg.enabled = false; // Disable the background image
            }

            GameObject label = target.aEx_addChild(new GameObject("ButtonText"));
            // Make the text fill the button
            initTransformStretchStretchV2(label);

            Color newTxtColor = usedColors.colorButtonText;
            if (!ColorUtil.hasGoodContrastTo(newTxtColor, buttonBgColor)) {
                newTxtColor = ColorUtil.getContrastVersionForColor(newTxtColor);
            }

            setupAsText(label, textOnButton, newTxtColor, -1, TextAnchor.MiddleCenter);

            setOnClick(target, command);
        }

        /// <summary>
        /// Applies the sprite as a sliced Image tinted with backgroundColor. When the sprite cannot
        /// be loaded, it returns null and leaves the target untouched.
        /// </summary>
        private Image setBackground(GameObject target, string backgroundImage, Color backgroundColor) {
            var sprite = IO.loadAsset<Sprite>(backgroundImage);
            if (sprite != null) {
                Image qrIcon = target.aEx_GetOrAddComponent<Image>();
                qrIcon.sprite = sprite;
                qrIcon.type = Image.Type.Sliced;
                qrIcon.color = backgroundColor;
                return qrIcon;
            }

            return null;
        }

        /// <summary>
        /// Earlier listeners are removed first, so calling this again replaces the click action
        /// instead of adding a second one. The command receives the button's GameObject. With
        /// ripples on, a transparent Image is added when none exists, because a Button needs a
        /// raycast target, and a RectMask2D and RippleConfig are added for the ripple.
        /// </summary>
        public Button setOnClick(GameObject target, UnityAction<GameObject> command, bool showMaterialUiRipples = true) {
            Button btn = target.aEx_GetOrAddComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                command(btn.gameObject);
            });

            if (showMaterialUiRipples) {
                //we need an image to fire the button succesfully, so make a transparent image here, for touch-only UIs like mobile this still works
                if (target.GetComponent<Image>() == null) {
                    target.aEx_GetOrAddComponent<Image>().aEx_setColorAlpha(0f);
                }

                target.aEx_GetOrAddComponent<RectMask2D>();
                target.aEx_GetOrAddComponent<RippleConfig>().toggleMask = false;
            }

            return btn;
        }

        /// <summary>
        /// preferredWidth is written whenever it is above -1, so the default 0 resets any earlier
        /// preferred width and -1 keeps it. flexibleWidth is always replaced by relativeWidth, and
        /// preferredHeight is only written when positive.
        /// </summary>
        public static LayoutElement applyLayoutElem(GameObject target, float relativeWidth, float preferredHeight, int preferredWidth = 0) {
            LayoutElement l = target.aEx_GetOrAddComponent<LayoutElement>();
            if (preferredWidth > -1) {
                l.preferredWidth = preferredWidth;
            }

            l.flexibleWidth = relativeWidth; //use parents width
            if (preferredHeight > 0) {
                l.preferredHeight = preferredHeight;
            }

            return l;
        }

        /// <summary>
        /// Uses the background colour for the card.
        /// </summary>
        public GameObject newVerticalCard(GameObject parent) {
            return newVerticalCard(parent, usedColors.colorBg);
        }

        public GameObject newVerticalCard(GameObject parent, Color cardColor) {
            // The card is a panel nested in another panel that is added to parent. The inner one
            // is returned and gets the colour and shadows, while the outer one's padding keeps
            // space around it.
            GameObject card = parent.aEx_addChild(newVerticalPanel(defaultSpacing, defaultPadding)).aEx_addChild(newVerticalPanel(defaultSpacing, defaultPadding)); //does contain a vertical panel as an extra child
            card.aEx_GetOrAddComponent<Image>().color = cardColor;
            addShadows(card, shadowCount, 1, 1);
            return card;
        }

        /// <summary>
        /// Builds a top-anchored vertical layout. A negative spacing becomes verticalPanelSpacing,
        /// and padding is only set when positive. A ContentSizeFitter set to preferred size makes
        /// the panel's height follow its children.
        /// </summary>
        public GameObject newVerticalPanel(float spacing = -1f, int padding = 0) {
            GameObject panel = new GameObject("VerticalPanel");
            initTransformStretchTop(panel);
            var l = panel.aEx_GetOrAddComponent<VerticalLayoutGroup>();
            if (spacing < 0) {
                spacing = verticalPanelSpacing;
            }
            l.spacing = spacing;
            if (padding > 0) {
                l.setPadding(padding);
            }

            l.childAlignment = TextAnchor.MiddleLeft;
            setDefaultLayoutGroupParams(l);
            l.childForceExpandHeight = false;

            ContentSizeFitter sizeFitter = (panel.aEx_GetOrAddComponent<ContentSizeFitter>());
            sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize; // better react to the children's size, set pref size!

            autoEnableUiInteractionForDirectChildrenOfCanvas(panel);

            return panel;
        }

        /// <summary>
        /// With both controls on, the layout group sets child sizes from their LayoutElements,
        /// which is what makes the flexibleWidth weights from applyLayoutElem take effect.
        /// </summary>
        private static void setDefaultLayoutGroupParams(HorizontalOrVerticalLayoutGroup l) {
            l.childControlHeight = true;
            l.childControlWidth = true;
        }

        ///<param name="captionText"> The collapsing panel's caption.</param>
        ///<param name="spacing">The space between the caption and elements, as well as between adjacent elements.</param>
        ///<param name="padding">The padding between the container's border and its elements.</param>
        ///<param name="iconWeight">[0f..1f] The value of this varaible will use a fixed weight for the caption icon that sizes it to its relative size in this collapsable panel. If this value is negative then the value will be ignored. default = -1.</param>
        ///<param name="captionIconPath">The icon of the caption. (Expected to be pointing to an asset like "RenraVo/SimpleUi/Icons/white/toolbar/backWithoutRing"; will use a arrow if this field is invalid.)</param>
        ///<param name="iconRotationEnabled">If true then the collapsable panel will rotate the caption icon when opening or closing the panel.</param>
        ///<param name="onCaptionClicked">An action that is performed whenever the caption is pressed.</param>
        public GameObject newVerticalCollapsePanel(string captionText, float spacing = -1, int padding = 0
            , float iconWeight = -1, string captionIconPath = null, bool iconRotationEnabled = true, System.Action onCaptionClicked = null) {
            // A null or empty icon path falls back to the arrow icon that the dropdown also uses.
            if (captionIconPath.isNullOrEmpty()) {
                return newVerticalCollapsePanel(captionText, "RenraVo/SimpleUi/Icons/white/toolbar/menu57", spacing, padding, iconWeight, iconRotationEnabled, onCaptionClicked);
            }
            else {
                return newVerticalCollapsePanel(captionText, captionIconPath, spacing, padding, iconWeight, iconRotationEnabled, onCaptionClicked);
            }
        }

        /// <summary>
        /// Child 0 of the panel is the caption row, and every later child is collapsible content.
        /// Clicking the caption text only runs onCaptionClicked, with no ripple. Clicking the icon
        /// toggles the content.
        /// </summary>
        private GameObject newVerticalCollapsePanel(string captionText, string captionIconPath, float spacing, int padding, float iconWeight, bool iconRotationEnabled, System.Action onCaptionClicked) {
            GameObject vert = newVerticalPanel(spacing, padding);
            vert.aEx_GetOrAddComponent<LayoutElement>();

            //Main row with the caption and the collapse icon
            GameObject main = vert.aEx_addChild(newTextWithImage(captionIconPath, captionText, iconWeight, TextAnchor.MiddleCenter, 8, 8));
            Text captionElem = main.GetComponentInChildren<Text>();
            captionElem.fontSize = this.defaultCaptionFontSize;
            captionElem.resizeTextMaxSize = captionElem.fontSize;

            setOnClick(captionElem.gameObject, (a) => { onCaptionClicked?.Invoke(); }, false);

            //Add onclick to image
            Image icon = main.GetComponentInChildren<Image>();
            setOnClick(icon.gameObject, (a) => {
                // Only the state of child 1 decides the direction. If it is active, every child
                // from index 1 is hidden and the icon turns 90 degrees; otherwise all of them are
                // shown and the icon turns back by -90 degrees. With no content child, the else
                // branch just rotates the icon.
                if (vert.aEx_GetChildCount() > 1 && vert.aEx_GetChild(1).active) {
                    if (iconRotationEnabled) {
                        icon.transform.Rotate(0f, 0f, 90f);
                    }
                    for (int i = 1; i < vert.aEx_GetChildCount(); i++) {
                        vert.aEx_GetChild(i).aEx_SetActive(false);
                    }
                } else {
                    if (iconRotationEnabled) {
                        icon.transform.Rotate(0f, 0f, -90f);
                    }

                    for (int i = 1; i < vert.aEx_GetChildCount(); i++) {
                        vert.aEx_GetChild(i).aEx_SetActive(true);
                    }
                }
            });

            return vert;
        }

        /// <summary>Use for buttons and similiar UI elements</summary>
        public GameObject newHorizontalPanel(int padding, int spacing, TextAnchor alignment = TextAnchor.MiddleCenter) {
            GameObject panel = new GameObject("HorizontalPanel");
            initAsHorizontalLayoutGroup(panel, padding, spacing, alignment);
            initTransformStretchTop(panel);

            panel.aEx_GetOrAddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;

            autoEnableUiInteractionForDirectChildrenOfCanvas(panel);
            return panel;
        }

        /// <summary>
        /// Builds a grid of square cells. When no size is given, the first size comes from the
        /// screen: 1920x1080 is landscape, so with 4 per row each cell is 480. One update later the
        /// size is recalculated from the parent, and again whenever the parent's dimensions change.
        /// </summary>
        public GameObject newSquareGridContainer(float elemSize = -1, int landscapeCount=4, int portraitCount =2) {
            GameObject grid = new GameObject("Grid");

            if (elemSize < 0) {
                elemSize = calcGridElemSize(Screen.width, Screen.height, landscapeCount, portraitCount);

                MonoCommandFactory.execOnNextUpdate(grid, () => {
                    updateGridElemSize(grid, landscapeCount, portraitCount);

                    RectTransformExtensions.setOnRectTransformDimensionsChangeListener(CoreUnityExtensions.aEx_GetParent(grid).GetComponent<RectTransform>(), () =>
                    {
                        updateGridElemSize(grid, landscapeCount, portraitCount);
                    });

                }, 1, 1);
            }

            GridLayoutGroup glg = grid.aEx_GetOrAddComponent<GridLayoutGroup>();
            glg.cellSize = new Vector2(elemSize, elemSize);
            glg.spacing = new Vector2(defaultSpacing, defaultSpacing);
            glg.childAlignment = TextAnchor.UpperCenter;

            return grid;
        }

        /// <summary>
        /// Recomputes square cells from the parent's width. Inside a ScrollRectV2, the scroll
        /// view's height is used instead of the parent's for the orientation check. One spacing
        /// step is then subtracted: a portrait parent 800 wide with 2 per row gives 400 - 8 = 392.
        /// </summary>
        private static void updateGridElemSize(GameObject grid, int landscapeCount, int portraitCount) {
            GridLayoutGroup glg = grid.aEx_GetOrAddComponent<GridLayoutGroup>();

            RectTransform parentRect = grid.aEx_GetParent().GetComponent<RectTransform>();
            forceCalculationOfSizeFor(parentRect);
            float parentHeight = parentRect.GetHeight();
            ScrollRectV2 sv = grid.GetComponentInParent<ScrollRectV2>();
            if (sv != null) {
                parentHeight = (sv.transform as RectTransform).GetHeight();
            }

            float elemSize = calcGridElemSize(parentRect.GetWidth(), parentHeight, landscapeCount, portraitCount);
            elemSize -= glg.spacing.x;
            glg.cellSize = new Vector2(elemSize, elemSize);
        }

        /// <summary>
        /// Counts a square area as landscape, then divides the width by the cell count for that
        /// orientation.
        /// </summary>
        private static float calcGridElemSize(float w, float h, int landscapeCount, int portraitCount) {
            float cardinality;
            if (w >= h) {
                cardinality = landscapeCount;
            } else {
                cardinality = portraitCount;
            }

            float maxSpace = w/cardinality;
            return maxSpace;
        }

        /// <summary>
        /// Neither axis is force-expanded, so children get only their preferred size plus their
        /// share of flexible space by weight.
        /// </summary>
        static HorizontalLayoutGroup initAsHorizontalLayoutGroup(GameObject target, int padding, int spacing, TextAnchor alignment = TextAnchor.MiddleCenter) {
            HorizontalLayoutGroup l = target.aEx_GetOrAddComponent<HorizontalLayoutGroup>();
            l.setPadding(padding);
            l.spacing = spacing;
            l.childAlignment = alignment;
            setDefaultLayoutGroupParams(l);
            l.childForceExpandHeight = false;
            l.childForceExpandWidth = false;

            return l;
        }

        /// <summary>
        /// The listener fires on parent changes. Once the new parent carries a Canvas, UI
        /// interaction and TabInputFieldUtil are enabled and the listener removes itself, so this
        /// happens only once. A parent without a Canvas leaves the listener in place.
        /// </summary>
        public static void autoEnableUiInteractionForDirectChildrenOfCanvas(GameObject uiElement) {
            uiElement.aEx_GetOrAddComponent<OnParentChangeListener>().onParentChange = (newParent) => {
                if (newParent != null && newParent.GetComponent<Canvas>() != null) {
                    uiElement.aEx_allowUiInteraction(true);
                    uiElement.aEx_GetOrAddComponent<TabInputFieldUtil>();

                    uiElement.GetComponent<OnParentChangeListener>().aEx_RemoveFromParent();
                }
            };
        }

        public RectTransform initTransformStretchStretch(GameObject uiElem) {
            return uiElem.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchStretch();
        }

        public RectTransform initTransformStretchStretchV2(GameObject uiElem) {
            return uiElem.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchStretchV2();
        }

        public RectTransform initTransformStretchTop(GameObject uiElem) {
            return uiElem.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchTop();
        }

        public RectTransform initTransformStretchMiddle(GameObject uiElem) {
            return uiElem.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchMiddle();
        }

        public RectTransform initTransformStretchBottom(GameObject uiElem) {
            return uiElem.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchBottom();
        }

        [Obsolete("use rectTransform.aEx_init instead")]
        public static RectTransform initRectTransform(RectTransform rectTransform, float pivotX, float pivotY, float aMinX
            , float aMinY, float aMaxX = 1, float aMaxY = 1) {
            return rectTransform.aEx_init(pivotX, pivotY, aMinX, aMinY, aMaxX, aMaxY);
        }

        public GameObject newHorizontalPanel(TextAnchor alignment = TextAnchor.MiddleCenter) {
            return newHorizontalPanel(defaultPadding, defaultSpacing, alignment);
        }

        public GameObject newRawImagePanel(float aspFrame) {
            GameObject mediaPanel = new GameObject("RAW Image Container");
            initAsHorizontalLayoutGroup(mediaPanel, 0, 0);
            //Add this component for auto adjusting mediaPanel RawImage Size
            AspectRatioFitter aspRatio = mediaPanel.AddComponent<AspectRatioFitter>();
            aspRatio.aspectRatio = aspFrame;
            aspRatio.aspectMode = AspectRatioFitter.AspectMode.FitInParent;

            return mediaPanel;
        }

        /// <summary>
        /// Assigns the group one update later, so toggles added as children after this call but
        /// before that update are included too. Save then succeeds only when at least one toggle in
        /// the group is on.
        /// </summary>
        public void setupAsToggleRadioGroup(GameObject o) {
            ToggleGroup group = o.aEx_GetOrAddComponent<ToggleGroup>();
            MonoCommandFactory.execOnNextUpdate(o, () =>
            {
                foreach (Toggle t in o.GetComponentsInChildren<Toggle>()) {
                    t.group = group;
                }
            }, 1, 1);

            o.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => group.AnyTogglesOn();
        }

        /// <summary>
        /// A negative height becomes defaultElementHeight. Save returns true when the knob value is
        /// unchanged and calls the callback otherwise.
        /// </summary>
        public GameObject newKnobSlider(float relativeWidth, float currentValue, Func<float, bool> onSaveCallback, UnityEvent<float> onValueChanged = null, float height = -1) {
            if (height < 0) {
                height = defaultElementHeight;
            }

            GameObject go = new GameObject("Knob");
            applyLayoutElem(go, relativeWidth, height);
            Knob knob = go.AddComponent<Knob>();
            knob.value = currentValue;

            if (onValueChanged != null) {
                // The given event replaces the knob's own onValueChanged instead of adding a
                // listener to it.
                knob.onValueChanged = onValueChanged;
            }

            if (onSaveCallback != null) {
                go.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => currentValue == knob.value || onSaveCallback(knob.value);
            }

            Image knobImg = go.AddComponent<Image>();
            knobImg.preserveAspect = true;
            // The material and sprite come from this plugin folder, and the material's Highlight
            // colour is set to the accent colour.
            string res = "Plugins/RenraVo/Keijiro/VJUI";
            knobImg.material = IO.loadAsset<Material>(res + "/Shader/Knob.mat");
            knobImg.sprite = IO.loadAsset<Sprite>(res + "/Texture/Knob.png");

            knob.targetGraphic = knobImg;
            knob.graphic = knobImg;
            knobImg.material.SetColor("Highlight", usedColors.colorAccent);

            // Every interaction state uses the same gray, so the knob keeps one colour while
            // hovered or pressed; only the disabled state is darker and semi-transparent.
            ColorBlock colorBlock = knob.colors;
            colorBlock.normalColor = new Color32(72, 72, 72, 255);
            colorBlock.highlightedColor = new Color32(72, 72, 72, 255);
            colorBlock.pressedColor = new Color32(72, 72, 72, 255);
            colorBlock.disabledColor = new Color32(20, 20, 20, 128);
            colorBlock.fadeDuration = 0.03f;
            knob.colors = colorBlock;
            return go;
        }

        public GameObject newPlaceholder() {
            // A full-width placeholder at the default element height.
            return newPlaceholder(1);
        }

        public GameObject newRawImage(Texture texture) {
            // A full-width raw image with no click handler.
            return newRawImage(texture, 1);
        }
    }
}
