/*
 * Shows a list of offline projects from ProjectStatusManager, each held as a Pair of a Project and
 * a bool, and handles the list's add, remove and click events. Adding opens a nested screen that
 * extracts a project ID from a typed ID or share link and downloads that project's assets after
 * the screen closes. Removing deletes each chosen project from the device and from the list.
 * Clicking a project shows a download-failed overlay when it has no slide container, opens the
 * viewer when it is synced, and starts a download when it still needs one. The list is refreshed
 * through a lifecycle listener on the screen.
 */
namespace UcHoloplayer {
    using JetBrains.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
    using EltaZo;
    using ZentaFen;
    using UcHoloplayer.DataModel;
    using CaldaDor.DataModel;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.Networking;
    using UnityEngine.UI;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.Controls;
    using RenraVo.SimpleUi.UI.Helper;
    using RenraVo.SimpleUi.UI.ListUi;
    using RenraVo.SimpleUi.Util;

    using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;

    class OfflineViewerMainScreenUI : UiScreen, CrudListEvents<Pair<Project, bool>> {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            // The same list object is handed to the crud list and captured by the refresh lambda
            // below, so a refresh updates what the list shows.
            var projectList = ProjectStatusManager.getTours();

            // The returned container is not kept. The crud list is added directly to target
            // instead.
            f.newDefaultVerticalContainer( target, -1, 0 );
            GameObject listGo = f.newCrudList(ui, this, projectList, "Offline Projects", new CrudListConfig(
                allowDelete: true,
                allowMultiSelect: false
            ));
            target.aEx_addChild(listGo);

            target.aEx_GetOrAddComponent<LifecycleListener>().setup(() => projectList.refreshList());
        }

        /// <summary>
        /// The list is passed to the add screen, so that screen can reach the same list the user
        /// sees.
        /// </summary>
        public bool onAddRequest( SimpleUiScreen ui, FilterableList<Pair<Project, bool>> l ) {
            return ui.show(new AddOfflineProjectUI(l ));
        }

        /// <summary>
        /// Selection events always return false here.
        /// </summary>
        public bool onItemsSelected( SimpleUiScreen ui, IEnumerable<Pair<Project, bool>> selectedItems )
        {
            return false;
        }

        public bool onItemToggleRequest( SimpleUiScreen ui, Pair<Project, bool> toggeledItem, bool newToggleState )
        {
            return true;
        }

        /// <summary>
        /// Each item is deleted from the device before it leaves the list. The method returns true
        /// after every item has been handled.
        /// </summary>
        public bool onRemoveRequest( SimpleUiScreen ui, FilterableList<Pair<Project, bool>> l, IEnumerable<Pair<Project, bool>> itemsToRemove ) {
            foreach ( var it in itemsToRemove ) {
                ProjectStatusManager.deleteHoloFromDevice( it.first );
                l.Remove( it );
            }

            return true;
        }

        /// <summary>
        /// Returns true for every element whatever the search string is, so filtering keeps all
        /// items.
        /// </summary>
        public bool onSearchFilterRequest( Pair<Project, bool> elem, string searchString ) {
            return true;
        }

        public OfflineViewerMainScreenUI() {
        }

        public class AddOfflineProjectUI : UiScreen {
            private FilterableList<Pair<Project, bool>> l;

            /// <summary>
            /// Set only by the input field's validator when it accepts a non-empty ID, and read by
            /// the DOWNLOAD button.
            /// </summary>
            private string projId;

            public AddOfflineProjectUI(FilterableList<Pair<Project, bool>> l)
            {
                this.l = l;
            }

            public void createUi( SimpleUiScreen ui, SimpleUiFactory f, GameObject target ) {
                GameObject defaultScreen = f.newDefaultVerticalScreen( ui, target, "Add New Project" );
                
                // Rejected input shows a toast, returns false and leaves projId unchanged.
                GameObject projIdInputField = f.newInputFieldV2( "Project ID or Share Link*", 1, "", ( string inputText ) => {
                    var id = getProjectId( inputText );
                    
                    if ( id.isNullOrEmpty() ) {
                        Toast.show( "Please enter a valid URL or project ID" );
                        return false;
                    }

                    projId = id;

                    return true;
                } );

                defaultScreen.aEx_addChild( projIdInputField );
                
                // The download starts only when saveAndCloseScreen returns true, and it uses
                // whatever projId the validator last stored.
                defaultScreen.aEx_addChild( f.newButton("DOWNLOAD", ( go ) => {
                    if ( ui.saveAndCloseScreen() ) {
                        AfterLifeHelper.downloadProjectAssets(ui, projId);
                    }
                } ) );
            }

            /// <summary>
            /// Only input containing "p=" is parsed as a URI. If the parsed URI has no query
            /// parameters, or no non-empty "p", the raw input is returned. For example, a share
            /// link whose query is p=abc gives abc, while plain abc is returned unchanged.
            /// </summary>
            private string getProjectId(string inputText) {
                if ( !inputText.isNullOrEmpty() && inputText.Contains("p=") ) {
                    var urlParams = new Uri(inputText).getQueryParams();
                    if ( urlParams.isNullOrEmpty() ) {
                        return inputText;
                    }

                    if (urlParams.TryGetValue("p", out var projectIdFromUrl) && !projectIdFromUrl.isNullOrEmpty()) {
                        return projectIdFromUrl;
                    }
                }

                return inputText;
            }
        }

        /// <summary>
        /// Checks the slide container first, then the synced status, then the need-to-download
        /// status. A project that has a container but matches neither status gets no action. The
        /// method returns true in every case.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<Project, bool> clickedItem ) {
            if ( TourManager.getSlideContainer( clickedItem.first ) == null ) {
                TransparentOverlay.showOverlay( AfterLifeHelper.OnDownloadFailed );
            } else {
                if ( clickedItem.first.isStatusSynced() ) {
                    var slide = TourManager.getSlideContainer( clickedItem.first );

                    AfterLifeHelper.openZenteRioViewer( ui, clickedItem.first, false );
                } else if ( clickedItem.first.isStatusNeedToDownload() ) {
                    AfterLifeHelper.downloadProjectAssets( ui, clickedItem.first.id );
                }
            }

            return true;
        }
    }
}
