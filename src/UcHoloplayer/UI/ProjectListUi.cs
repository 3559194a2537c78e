/*
 * Shows a scrollable list of projects with one image row per project: a caption, a thumbnail
 * loaded in the background, and a click that hands the project to the onProjectSelected callback.
 * createUi asks the factory to build the list with ProjectListItem rows. Each row reaches back to
 * this screen through getCurrentUiModifier for the callback, the shared Downloader and the
 * thumbnail cache folder. Rows may be reused for other projects, so each row tracks the project it
 * currently shows.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHttp;

namespace UcHoloplayer.UI
{
    internal class ProjectListUi : UiScreen
    {
        private GameObject actionBar;
        private Action<Project> onProjectSelected;
        private List<Project> projects;
        private Downloader d;
        private FileX cachedHolosFolder;

        public ProjectListUi(List<Project> projects, GameObject actionBar, Action<Project> onProjectSelected, FileX cachedHolosFolder)
        {
            this.projects = projects;
            this.actionBar = actionBar;
            this.onProjectSelected = onProjectSelected;

            // One Downloader per screen, shared by all rows for their thumbnail downloads.
            this.d = new Downloader();
            this.cachedHolosFolder = cachedHolosFolder;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            GameObject holoButtons = f.createListUi<Project, ProjectListItem>(ui, projects, actionBar);

            target.aEx_addChild(holoButtons);

            holoButtons.aEx_GetOrAddComponent<Image>().color = Constants.darkBlue;
        }

        private class ProjectListItem : ListUiItem<Project>
        {
            #region Constants
            /// <summary>
            /// Height passed to newImage when a row object is first built.
            /// </summary>
            private const float elemHeight = 150.0f;
            #endregion

            private GameObject imgObj = null;
            private ProjectListUi m = null;

            private Text textComp = null;
            private Project boundProject = null;

            public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Project p)
            {
                // One-shot hook: it is invoked the first time the project's row is set up and then
                // cleared, so it does not fire on later rebinds.
                if (p.onItemInListReached != null)
                {
                    p.onItemInListReached.Invoke();
                    p.onItemInListReached = null;
                }

                if (this.m == null)
                {
                    this.m = ui.getCurrentUiModifier<ProjectListUi>();
                }

                // A null reusableObj means a new row: it is built, and its caption Text and Image
                // child are cached in fields. Otherwise the row relies on the fields cached by
                // that earlier build on this same item, so only the caption text is updated.
                if (reusableObj == null)
                {
                    reusableObj = f.newImage(null, p.name, ProjectListItem.elemHeight, null);

                    textComp = reusableObj.aEx_GetChild("ImageCaption").GetComponent<Text>();
                    textComp.raycastTarget = false;

                    imgObj = reusableObj.aEx_GetChild("Image");
                }
                else
                {
                    textComp.text = p.name;
                }

                // Clears the image before binding, so a reused row does not keep the previous
                // project's thumbnail until the new one arrives.
                f.setupAsImage(imgObj, null);
                boundProject = p;

                // The lambda captures this call's p, so the click reports the project bound at
                // this setup.
                UnityEngine.Events.UnityAction<GameObject> onSelect = (GameObject a) => { m.onProjectSelected(p); };
                f.setOnClick(imgObj, onSelect, true);

                if (!p.thumbnailUrl.isNullOrEmpty())
                {
                    // The callback may arrive late; it is ignored when the row has since been
                    // bound to another project.
                    HoloRestHelper.downloadThumnailForProject(m.d, p, m.cachedHolosFolder, thumbFile =>
                    {
                        // A null thumbFile means no thumbnail file arrived, and the row keeps its
                        // cleared image.
                        if (reusableObj != null && thumbFile != null && boundProject == p)
                        {
                            GameObject imgParent = reusableObj.aEx_GetChild("Image");

                            f.setupAsImage(imgParent
                                , IO.loadAsset<Sprite>(thumbFile));

                            // Adds a FadeInViaAlpha component to the image once the sprite is set.
                            imgParent.aEx_GetOrAddComponent<FadeInViaAlpha>();
                        }
                    });
                }


                return reusableObj;
            }
        }
    }
}
