/*
 * Keeps one UI Graphic's color tied to a named role in the theme palette. On enable it guesses the
 * target Graphic and the role when they are unset, applies the palette color, and listens for the
 * uiColorsChanged event to reapply whenever the palette changes. Setting selectedColor reapplies
 * at once. A text's role can be chosen to contrast with the role of a parent enforcer.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class ThemeColorEnforcer : MonoBehaviour
    {
        /// <summary>
        /// Serialized backing field for the role; it is hidden so that it is edited only through
        /// the property, whose setter applies the color.
        /// </summary>
        [HideInInspector] [SerializeField] MaterialColorElem _selectedColor;
        public UnityEngine.UI.Graphic colorTarget;

        [ShowInInspector]
        public MaterialColorElem selectedColor
        {
            get { return _selectedColor; }
            set
            {
                _selectedColor = value;
                applySelectedColor();
            }
        }

        /// <summary>
        /// Target detection looks only at this object's own Graphics, so with none or several the
        /// target stays null and nothing is colored; the listener is added either way.
        /// </summary>
        void OnEnable()
        {
            //Enforcer gives wrong results when there are children between
            if (!isTargetSelected())
            {
                colorTarget = calcMostProbableColorTarget(gameObject);
            }

            if (isTargetSelected())
            {
                if (!isColorSelected())
                {
                    selectedColor = calcMostProbablyColor(colorTarget);
                }
                // Needed when a role was already set before enable; after an automatic pick the
                // color gets applied a second time here.
                applySelectedColor();
            }

            EventBus.AddEventListener(this, "uiColorsChanged", applySelectedColor);
        }

        void OnDisable()
        {
            // Paired with the listener added in OnEnable, so disabled enforcers stop reacting to
            // palette changes.
            EventBus.RemoveEventListener(this, "uiColorsChanged");
        }

        void applySelectedColor()
        {
            // Guards event callbacks and property sets that reach a disabled component.
            if (!enabled)
            {
                return;
            }
            if (isColorSelected())
            {
                var newColor = getEnforcedColor();
                applyColorToTarget(newColor);
            }
            else
            {
                Log.e("No color selected", gameObject);
            }
        }

        bool isTargetSelected()
        {
            return colorTarget != null;
        }

        bool isColorSelected()
        {
            // notSelected is the enum's first member and therefore its default, so an unset field
            // counts as no choice.
            return selectedColor != MaterialColorElem.notSelected;
        }

        /// <summary>
        /// Returns the single Graphic on this object, or null when there is none or more than one,
        /// leaving an unclear choice unmade.
        /// </summary>
        static UnityEngine.UI.Graphic calcMostProbableColorTarget(GameObject gameObject)
        {
            var allGraphics = gameObject.GetComponents<UnityEngine.UI.Graphic>();

            //Nothing found
            if (allGraphics.isNullOrEmpty())
            {
                return null;
            }

            //Multiple options found, can't decide
            if (allGraphics.Length > 1)
            {
                return null;
            }

            var img = allGraphics[0];

            return img;
        }

        /// <summary>
        /// Picks a role by Graphic type. A Text under a parent enforcer that targets an Image
        /// contrasts with that parent's role; failing that it gets button text when it or its
        /// parent has a Button, or else contrast to the background. An Image on a Button gets the
        /// button background, other Images the plain background, and anything else notSelected.
        /// </summary>
        static MaterialColorElem calcMostProbablyColor(UnityEngine.UI.Graphic colorTarget)
        {
            if (colorTarget is UnityEngine.UI.Text)
            {
                //Uses the graphic to ensures that the text is contrast to the background instead of the text
                var parent = colorTarget.gameObject.aEx_GetParent().GetComponent<ThemeColorEnforcer>();
                if (parent != null && parent.colorTarget is UnityEngine.UI.Image)
                {
                    var col = getContrastToParentColor(parent);
                    if (col != MaterialColorElem.notSelected)
                    {
                        return col;
                    }
                }
                if (isButtonText(colorTarget))
                {
                    return MaterialColorElem.colorButtonText;
                }
                return MaterialColorElem.colorContrastToBackground; //fallback
            }
            if (colorTarget is UnityEngine.UI.Image)
            {
                if (colorTarget.GetComponent<UnityEngine.UI.Button>() != null)
                {
                    return MaterialColorElem.colorButtonBg;
                }
                return MaterialColorElem.colorBg;//fallback
            }

            return MaterialColorElem.notSelected;//fallback
        }

        /// <summary>
        /// Maps a parent's background-like role to its contrast role, so a parent with
        /// colorButtonBg yields colorButtonText. Roles not listed, including an unset parent, give
        /// notSelected and send the caller on to its other checks.
        /// </summary>
        static MaterialColorElem getContrastToParentColor(ThemeColorEnforcer parentThemeEnforcer)
        {
            switch (parentThemeEnforcer.selectedColor)
            {
                case MaterialColorElem.colorAccent: return MaterialColorElem.colorContrastToAccent;
                case MaterialColorElem.colorPrimary: return MaterialColorElem.colorContrastToPrimary;
                case MaterialColorElem.colorBg: return MaterialColorElem.colorContrastToBackground;
                case MaterialColorElem.colorTransparent: return MaterialColorElem.colorContrastToBackground;
                case MaterialColorElem.colorButtonBg: return MaterialColorElem.colorButtonText;
                case MaterialColorElem.colorWarningBackground: return MaterialColorElem.colorWarningText;
                case MaterialColorElem.colorElementBackground: return MaterialColorElem.colorContrastToElemetBg;
                default: return MaterialColorElem.notSelected;
            }
        }

        /// <summary>
        /// True when the Text's own object or its direct parent carries a Button.
        /// </summary>
        static bool isButtonText(UnityEngine.UI.Graphic colorTarget)
        {
            return colorTarget.gameObject.GetComponent<UnityEngine.UI.Button>() != null || colorTarget.gameObject.aEx_GetParent().GetComponent<UnityEngine.UI.Button>() != null;
        }

        void applyColorToTarget(Color c)
        {
            if (colorTarget != null)
            {
                colorTarget.color = c;
            }
        }

        /// <summary>
        /// Resolves the role to an actual Color from the palette on the injected SimpleUiFactory.
        /// Several roles reuse another palette entry, and a few are fixed Unity colors that ignore
        /// the theme.
        /// </summary>
        Color getEnforcedColor()
        {
            var col = this.inject<SimpleUiFactory>(true).usedColors;
            switch (selectedColor)
            {
                case MaterialColorElem.colorAccent: return col.colorAccent;
                case MaterialColorElem.colorContrastToAccent: return col.colorContrastToAccent;
                case MaterialColorElem.colorPrimary: return col.colorPrimary;
                case MaterialColorElem.colorSpeedmodeBackground: return col.speedModeBackground;
                case MaterialColorElem.colorTransparentSpeedmodeBackground: return col.speedModeBackgroundTransparent;
                case MaterialColorElem.tutorialBackground: return col.tutorialBackground;
                case MaterialColorElem.colorContrastToPrimary: return col.colorContrastToPrimary;
                case MaterialColorElem.colorBg: return col.colorBg;
                case MaterialColorElem.colorTransparent: return col.colorTransparent;
                case MaterialColorElem.colorContrastToBackground: return col.colorContrastToBackground;
                case MaterialColorElem.colorWeakContrastToBackground: return col.colorWeakContrastToBackground;
                case MaterialColorElem.colorButtonBg: return col.colorButtonBg;
                case MaterialColorElem.colorButtonText: return col.colorButtonText;
                case MaterialColorElem.colorWarningText: return col.colorWarningText;
                case MaterialColorElem.colorWarningBackground: return col.colorWarningBackground;
                case MaterialColorElem.colorShadows: return col.colorShadows;
                case MaterialColorElem.colorElementBackground: return col.colorElementBackground;
                case MaterialColorElem.colorContrastToElemetBg: return col.colorContrastToElemetBg;
                case MaterialColorElem.colorWeakContrastToElemetBg: return col.colorWeakContrastToElemetBg;
                // The login form's field border: Chart09 normal, Chart06 for an error.
                case MaterialColorElem.Chart09: return col.colorWeakContrastToElemetBg;
                case MaterialColorElem.Chart06: return col.colorWarningText;
                case MaterialColorElem.Black: return Color.black;
                case MaterialColorElem.Red: return Color.red;
                // The JobWalk screens' colours: text on accent and main text follow the theme.
                case MaterialColorElem.textOnAccent: return col.colorContrastToAccent;
                case MaterialColorElem.textMain: return col.colorContrastToBackground;
                case MaterialColorElem.light: return col.colorBg;
                case MaterialColorElem.DISABLED: return col.colorWeakContrastToBackground;
                case MaterialColorElem.WhiteHighEmphasis: return Color.white;
                // Black at 38 percent opacity.
                case MaterialColorElem.BlackDisabled: return new Color(0, 0, 0, 0.38f);
                case MaterialColorElem.Neutral: return Color.gray;
                case MaterialColorElem.DogwalkGray: return Color.gray;
                case MaterialColorElem.Blue: return Color.blue;
                case MaterialColorElem.Green200: return new Color(0.65f, 0.84f, 0.65f);
                // A role with no case here logs an error and shows white, so every new enum member
                // needs its own case.
                default:
                    Log.e("getEnforcedColor(): Missing switch-case for selectedColor=" + selectedColor, gameObject);
                    return Color.white;
            }
        }

        /// <summary>
        /// Unity stores enum fields by their integer value, so inserting or reordering members
        /// changes which role saved components point to; new roles belong at the end.
        /// </summary>
        public enum MaterialColorElem
        {
            notSelected,
            colorAccent,
            colorContrastToAccent,
            colorPrimary,
            colorContrastToPrimary,
            colorBg,
            colorTransparent,
            colorContrastToBackground,
            colorWeakContrastToBackground,
            colorButtonBg,
            colorButtonText,
            colorWarningText,
            colorWarningBackground,
            colorShadows,
            colorElementBackground,
            colorContrastToElemetBg,
            colorWeakContrastToElemetBg,

            colorSpeedmodeBackground,
            colorTransparentSpeedmodeBackground,
            tutorialBackground,
            Chart09,
            Chart06,
            Black,
            Red,
            textOnAccent,
            textMain,
            light,
            DISABLED,
            WhiteHighEmphasis,
            BlackDisabled,
            Neutral,
            DogwalkGray,
            Blue,
            Green200
        }
    }
}
