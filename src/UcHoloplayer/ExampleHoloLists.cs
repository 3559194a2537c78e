/*
 * Supplies a fixed set of sample tour links, with no state kept between calls: the private method
 * builds the array and the public getter turns it into a list for callers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Controls;
using ZentaFen;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;

namespace UcHoloplayer
{
    /// <summary>
    /// Fixed list of public sample tour links, offered as construction examples.
    /// </summary>
    class ExampleHoloLists
    {
        /// <summary>
        /// Thirty detail-page links, differing only in the id query value.
        /// </summary>
        private static string[] constructionHolos()
        {
            // The array is created anew inside each call rather than kept in a static field, so no
            // caller can change the entries another caller will see; each call costs one new
            // thirty-slot array.
            return new string[]
            {
                "https://www.tourviewer.example/explore?page=details&id=4699762460721152",
                "https://www.tourviewer.example/explore?page=details&id=5638832363929600",
                "https://www.tourviewer.example/explore?page=details&id=6120601798311936",
                "https://www.tourviewer.example/explore?page=details&id=5321383479345152",
                "https://www.tourviewer.example/explore?page=details&id=4895776379502592",
                "https://www.tourviewer.example/explore?page=details&id=5850744104157184",
                "https://www.tourviewer.example/explore?page=details&id=4578716860547072",
                "https://www.tourviewer.example/explore?page=details&id=5609552699457536",
                "https://www.tourviewer.example/explore?page=details&id=6468935390068736",
                "https://www.tourviewer.example/explore?page=details&id=5103344901160960",
                "https://www.tourviewer.example/explore?page=details&id=6247171196190720",
                "https://www.tourviewer.example/explore?page=details&id=6461060567531520",
                "https://www.tourviewer.example/explore?page=details&id=4664776126889984",
                "https://www.tourviewer.example/explore?page=details&id=5664552574255104",
                "https://www.tourviewer.example/explore?page=details&id=6160688774905856",
                "https://www.tourviewer.example/explore?page=details&id=5084490095394816",
                "https://www.tourviewer.example/explore?page=details&id=4621287485865984",
                "https://www.tourviewer.example/explore?page=details&id=5850891240341504",
                "https://www.tourviewer.example/explore?page=details&id=5406221733462016",
                "https://www.tourviewer.example/explore?page=details&id=5476900436705280",
                "https://www.tourviewer.example/explore?page=details&id=4813258330472448",
                "https://www.tourviewer.example/explore?page=details&id=4594344384266240",
                "https://www.tourviewer.example/explore?page=details&id=5407910645465088",
                "https://www.tourviewer.example/explore?page=details&id=6101029917556736",
                "https://www.tourviewer.example/explore?page=details&id=5672200048738304",
                "https://www.tourviewer.example/explore?page=details&id=6224735075565568",
                "https://www.tourviewer.example/explore?page=details&id=5724476243181568",
                "https://www.tourviewer.example/explore?page=details&id=5906284456968192",
                "https://www.tourviewer.example/explore?page=details&id=5634117546803200",
                "https://www.tourviewer.example/explore?page=details&id=5745332906360832"
            };
        }

        /// <summary>
        /// A new list on each call, so callers may change it without touching the array.
        /// </summary>
        public static List<string> getContructionExamples()
        {
            // ToList keeps the array's order, so the list always starts with the first link listed
            // and holds thirty entries; since each call also builds a fresh array, two calls never
            // return lists that share storage.
            return ExampleHoloLists.constructionHolos().ToList();
        }
    }
}
