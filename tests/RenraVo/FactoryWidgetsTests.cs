/*
 * Builds widgets through the SimpleUi factory on screens opened by getOrAddScreen and drives them
 * by invoking their click events. A rating bar is checked through its star images and its onSave
 * callback, and a CRUD list through its toggles and its Delete button, with the Controller
 * recording which rows it was asked to remove. The last test checks that ThemeColorEnforcer
 * components take their colours from the shared palette and follow a change to it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.RenraVo
{
    [Collection("UnityEngine scene")]
    public class FactoryWidgetsTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts from a reset engine
        /// loop.
        /// </summary>
        public FactoryWidgetsTests()
        {
            EngineLoop.reset();
        }

        // A code-built button runs its command on a click; a rating bar shows the rating,
        // takes a click on a star and hands the new rating to onSave when the screen is saved.
        [Fact]
        public void factoryButtonAndRatingBar()
        {
            GameObject button = null, bar = null;
            var clicks = 0;
            var saved = -1;
            // show runs the modifier lambda right away with the screen, the factory and the
            // target; the lambda stores the created objects for the asserts below.
            var host = SimpleUiScreen.getOrAddScreen("WidgetHost");
            host.show(new UiModifier((ui, f, t) => {
                button = t.aEx_addChild(f.newButton("Save", go => clicks++));
                // Starts at rating 3 of 5; the callback records the rating it gets and returns
                // true.
                bar = t.aEx_addChild(f.newRatingBar(3, 5, true, r => { saved = r; return true; }));
            }, "Widgets"));

            Assert.Equal("Button:Save", button.name);
            Assert.Equal("Save", button.GetComponentInChildren<Text>().text);
            button.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(1, clicks);

            // Going by these asserts, each filled star is a gray image, so rating 3 gives three of
            // them.
            Assert.Equal(3, bar.GetComponentsInChildren<Image>().Count(i => i.color == Color.gray));
            // Button index 3 is the fourth star, so a click on it sets the rating to 4.
            bar.GetComponentsInChildren<Button>()[3].onClick.Invoke();
            // A frame is run before the check, so the bar can redraw; the count of five buttons
            // afterwards shows the stars were not added again.
            EngineLoop.runFrame();
            Assert.Equal(4, bar.GetComponentsInChildren<Image>().Count(i => i.color == Color.gray));
            Assert.Equal(5, bar.GetComponentsInChildren<Button>().Length);

            // The new rating reaches onSave only when the screen is saved.
            host.saveAndCloseScreen();
            Assert.Equal(4, saved);
        }
   
        /// <summary>
        /// A minimal list item with only a title; the subtext and icon path are null.
        /// </summary>
        class Item : CrudListItem
        {
            public string title;
            public string getTitle() { return title; }
            public string getSubtext() { return null; }
            public string getIconPath() { return null; }
        }

        /// <summary>
        /// Accepts every request and records only the titles it is asked to remove.
        /// </summary>
        class Controller : CrudListEvents<Pair<Item, bool>>
        {
            public List<string> removed;
            public bool onAddRequest(SimpleUiScreen ui, FilterableList<Pair<Item, bool>> l) { return true; }
            public bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<Item, bool>> selectedItems) { return true; }
            public bool onRemoveRequest(SimpleUiScreen ui, FilterableList<Pair<Item, bool>> l, IEnumerable<Pair<Item, bool>> itemsToRemove)
            {
                // The titles keep the order the list passes them in, which the assert on A then C
                // relies on.
                removed = itemsToRemove.Select(p => p.first.title).ToList();
                return true;
            }
            public bool onSearchFilterRequest(Pair<Item, bool> elem, string searchString) { return true; }
            public Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<Item, bool> clickedItem) { return Task.FromResult(true); }
            public bool onItemToggleRequest(SimpleUiScreen ui, Pair<Item, bool> toggeledItem, bool newToggleState) { return true; }
        }

        // In a multi-select list two ticked rows go to onRemoveRequest on Delete.
        [Fact]
        public void crudListDeletesTheTickedItems()
        {
            // Three rows, each paired with false as its starting bool.
            var items = new FilterableList<Pair<Item, bool>>(new[] { "A", "B", "C" }.Select(t => new Pair<Item, bool>(new Item { title = t }, false)));
            var controller = new Controller();
            GameObject list = null;
            var host = SimpleUiScreen.getOrAddScreen("CrudHost");
            // All three config flags are on; the test relies on this for a toggle on each row and
            // for the Delete button.
            host.show(new UiModifier((ui, f, t) => list = t.aEx_addChild(f.newCrudList(ui, controller, items, "Things", new CrudListFactory.CrudListConfig(true, true, true))), "Crud"));
            // One frame builds the rows, so the three toggles exist before they are looked up.
            EngineLoop.runFrame();

            var toggles = list.GetComponentsInChildren<Toggle>();
            Assert.Equal(3, toggles.Length);
            toggles[0].isOn = true;
            toggles[2].isOn = true;
            // The Delete button is found by its label text, not by its position among the buttons.
            list.GetComponentsInChildren<Button>().First(b => b.GetComponentsInChildren<Text>().Any(x => x.text == "Delete")).onClick.Invoke();
            Assert.Equal(new[] { "A", "C" }, controller.removed);
        }
   
        // A button's image takes the palette's button colour, its text the button text
        // colour, and a palette change recolours the button at once.
        [Fact]
        public void themeColorsFollowThePalette()
        {
            // The palette belongs to the injected SimpleUiFactory and is shared, which is why its
            // colour is put back in the finally block.
            var colors = this.inject<SimpleUiFactory>(true).usedColors;
            var button = new GameObject("Button");
            var image = button.AddComponent<Image>();
            button.AddComponent<Button>();
            // The enforcer gives the image the button background colour; the one on the label
            // gives the text the button text colour.
            button.AddComponent<ThemeColorEnforcer>();
            var label = button.aEx_addChild(new GameObject("Label")).AddComponent<Text>();
            label.gameObject.AddComponent<ThemeColorEnforcer>();
            Assert.Equal(colors.colorButtonBg, image.color);
            Assert.Equal(colors.colorButtonText, label.color);

            var before = colors.colorButtonBg;
            colors.colorButtonBg = Color.red;
            try {
                // As the editor after an Inspector change: OnValidate broadcasts, then fails on the
                // field its constructor never reached (c("") threw), which the editor logs.
                try { colors.OnValidate(); } catch (System.NullReferenceException) { }
                // The button image takes the new colour even though OnValidate threw before it
                // returned.
                Assert.Equal(Color.red, image.color);
            } finally {
                colors.colorButtonBg = before;
            }
        }
    }
}
