/*
 * When enabled, opens a file browser rooted at a folder from IO and limited to jpg, jpeg and pdf
 * entries, with separate footers for single and multiple selection. Both footers are instances of
 * one prefab, each with its own injection map, so the count callback can rewrite the multi-select
 * footer's text without touching the single one.
 */
using RenraVo.SimpleUi;

using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;

using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.UcJobWalk.UI
{
    public class TestFileBrowserUI : MonoBehaviour
    {
        private void OnEnable()
        {
            var folder = IO.getFolderForUserFriendlyInteraction(null, false, true);

            var config = new CrudListFactory.CrudListConfig(true);
            var footerSingle = IO.loadPrefab("FileBrowserFooterPrefab");
            var footerSingleMap = footerSingle.createUiInjectionLinkMap();
            footerSingleMap.setupTextLocalized("footer-text", "IMPORT 1 FILE AS SHEET");
            var footerMulti = IO.loadPrefab("FileBrowserFooterPrefab");
            var footerMultiMap = footerMulti.createUiInjectionLinkMap();
            footerMultiMap.setupTextLocalized("footer-text", "IMPORT FILES AS SHEETS");

            config.singleSelectFooter = footerSingle;
            config.multiSelectFooter = footerMulti;

            // The selection callback only returns true; the footer callback changes text only when
            // more than one item is selected, e.g. 3 selected puts 3 in place of {0}.
            getMainScreen().show(new FileBrowserUiV2<FileXitem>(new FileXitem(folder), config, new HashSet<string>() {"jpg","jpeg","pdf"} , (sui, selectedItems) =>
            {
                return true;

            }, (footerConfig, selected)=>
            {
                if (selected > 1)
                {
                    footerMultiMap.setupTextLocalized("footer-text", "IMPORT {0} FILES AS SHEETS", selected);
                }
            }));
        }

        public static SimpleUiScreen getMainScreen()
        {
            return Singleton.aEx_GetOrAddGOSingleton("MainScreen").aEx_GetOrAddComponent<SimpleUiScreen>();
        }
    }
}
