/*
 * Plays a repeating, timed sequence of key/value tables in a world-space dialog box. setContent
 * turns each table entry into a tween placed on a looping GoTweenFlow by its time. Start plays the
 * flow and OnDestroy destroys it, so setContent must run before Start. Each tween, when it begins,
 * calls showTable, which rebuilds the dialog that createUi stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace UcHoloplayer.UI
{
    [Serializable]
    public class InfoTextTables
    {
        /// <summary>
        /// Played in list order; each entry's t is a time in milliseconds from the start of the
        /// loop.
        /// </summary>
        public List<Table> entries;
    }

    [Serializable]
    public class Table
    {
        public float t;
        /// <summary>
        /// The first pair becomes the coloured caption row and the rest become plain rows, so a
        /// table needs at least one pair.
        /// </summary>
        public Dictionary<string, object> table;
    }

    public class TextBox : MonoBehaviour, UiScreen
    {
        private GameObject dialogBoxUiContainer;
        private SimpleUiFactory uiFactory;
        private SimpleUiScreen ui;

        public int dialogBoxBorderSizeInPx = 5;

        /// <summary>
        /// Share of a row's width given to the key; the value gets the rest, e.g. 0.4 leaves 0.6.
        /// </summary>
        public float ratioKeyValue = 0.4f;

        public UnityEngine.Color tableCaptionBgColor = UnityEngine.Color.blue;

		public static void showTextBox(TextBox box, GameObject targetToFollow)
		{
			var go = box.gameObject;
			//always recreate new versions: 
			go.aEx_RemoveComponent<WorldSpaceUiPlacer>();
			go.aEx_RemoveComponent<SimpleUiScreen>();
			go.aEx_GetOrAddComponent<WorldSpaceUiPlacer>().targetToFollow = targetToFollow;
			var ui = go.aEx_GetOrAddComponent<SimpleUiScreen>();

			ui.show(box);
			var fadeIn = ui.getCurrentUi().aEx_GetOrAddComponent<FadeInViaAlpha>();

		}

        public void Start()
        {
            flow.play();
        }

        public void OnDestroy()
        {
            flow.destroy();
        }

        GoTweenFlow flow;
        //HACK: jackrabbit doesnt allow to set a value to null, but it supports custom f
        float abc = 1;

        public void setContent(InfoTextTables content)
        {
            // setIterations(-1) makes the flow repeat the sequence without end.
            flow = new GoTweenFlow(new GoTweenCollectionConfig().setIterations(-1).setId(1));

            var oldT = 0f;
            foreach (var entry in content.entries)
            {
                // Example: entries at t = 0, 2000 and 5000 start at 0 s, 2 s and 5 s, with
                // durations of epsilon, 2 s and 3 s from newTween.
                flow.insert(entry.t / 1000, newTween(oldT, entry));

                oldT = entry.t;
            }
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            this.uiFactory = f;
            this.ui = ui;
            dialogBoxUiContainer = f.newDefaultDialogBox(target, dialogBoxBorderSizeInPx);

            //hide table when view is loaded:
            dialogBoxUiContainer.GetComponentInChildren<ScrollRect>().aEx_setEnabled(false);
        }

        private GoTween newTween(float oldT, Table table)
        {
            var c = new GoTweenConfig();
            // The tween animates the otherwise unused abc field; it exists only to carry the
            // onBegin callback over a duration.
            c.floatProp("abc", 1, false);
            c.onBegin(a =>
            {
                showTable(table);
            });
            float duration = (table.t - oldT) / 1000f;
            // Two entries with equal times, or the first entry at t = 0, give a zero duration,
            // which is raised to the smallest positive float.
            if (duration < Single.Epsilon) duration = Single.Epsilon;


            return new GoTween(this, duration, c);

        }

        public bool showTable(Table t)
        {
            // Returns false without changing anything until createUi has created the container.
            if (dialogBoxUiContainer != null)
            {
                var keyValues = t.table;


                //Delete old content:
                dialogBoxUiContainer.aEx_destroyAllChildren();

                addLine(uiFactory, dialogBoxUiContainer, keyValues.First())
                    .aEx_GetOrAddComponent<Image>().color = tableCaptionBgColor;



                //insert new content
                foreach (var keyValue in keyValues.Skip(1))
                {
                    addLine(uiFactory, dialogBoxUiContainer, keyValue);
                }
                dialogBoxUiContainer.aEx_addChild(uiFactory.newCloseButton(ui, "Close"));

                // The placer is recreated after each rebuild so that it handles the new content.
                gameObject.aEx_RemoveComponent<WorldSpaceUiPlacer>();
                gameObject.aEx_GetOrAddComponent<WorldSpaceUiPlacer>();

                return true;
            }

            return false;
        }

        private GameObject addLine(SimpleUiFactory f, GameObject dialog, KeyValuePair<string, object> e)
        {


            var line = dialog.aEx_addChild(f.newHorizontalPanel());

            line.aEx_addChild(f.newTextCaption(e.Key, -1, UnityEngine.TextAnchor.MiddleLeft, ratioKeyValue));

            // Concatenating with an empty string turns a null value into an empty caption instead
            // of throwing.
            line.aEx_addChild(f.newTextCaption(e.Value + "", -1, UnityEngine.TextAnchor.MiddleLeft, 1 - ratioKeyValue));

            return line;
        }




    }

}
