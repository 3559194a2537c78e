/*
 * Holds the state of the project list screen: the filtered local projects, an online list of
 * recent and shared projects, and a separate online list for search results. Changes are reported
 * through modelDelegate. The constructor registers event bus listeners for added projects and user
 * changes, plus the update checker and the internet listener. refresh notifies the delegate,
 * starts the online reload without awaiting it, then syncs local projects with the web. Online
 * pages come from RecentProjectsList and SearchProjectsListService, which are dropped when the
 * user changes or the local list shrinks. Online entries whose id matches a local project are
 * removed or never added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZentaFen;
using ZentaFen.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcJobWalk;
using UcJobWalk.Algorithms;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using static ZentaFen.ProjectStatusManager;
using static UcHoloplayer.RestV2ProjectsRoute;
using CaldaDor.DataModel;
using GalroLia;

public class JwaProjectListModel
{

    /// <summary>
    /// Every call through it is null-conditional, so the model also works with no delegate set.
    /// </summary>
    public IJwaProjectListModelDelegate modelDelegate;

    private HoloUser currentUser;
    /// <summary>
    /// Backing fields for the loading properties below, which notify the delegate only when the
    /// value changes.
    /// </summary>
    private bool _isLoadingRecent = false;
    private bool _isLoadingShared = false;
    private bool _isLoadingSearch = false;

    public string searchResponseMessage = null;
    
    /// <summary>
    /// Stays null until the update checker reports details.
    /// </summary>
    private AppUpdateInfo.Details appShouldBeUpdatedDetails;

    // will load recent top projects
    private RecentProjectsList recentProjectsRequest;
    /// <summary>
    /// Keeps the search paging state; it is set to null on user change and when the local list
    /// shrinks, so the next search starts over.
    /// </summary>
    private SearchProjectsListService searchProjectsListService;

    /// <summary>
    /// Null or empty means not searching, which makes getCurrentOnlineList return onlineProjects.
    /// </summary>
    private string searchText = null;

    public JwaProjectListModel()
    {
        // The listener takes the current local count as its baseline for later shrink or growth
        // checks.
        registerRefreshListenerWhenListContentChanges();

        // A user kept on the device whose session is gone counts as signed out (UserManager.isUserLoggedIn),
        // so the list asks to log in rather than loading with a refused session.
        currentUser = UserManager.InstanceV2(this).isUserLoggedIn() ? UserManager.InstanceV2(this).loggedInUser : null;

        EventBus.AddEventListener(this, EVENT_PROJECT_ADDED, () =>
        {
            modelDelegate?.modelDidUpdate();
        });

        EventBus.AddEventListener<HoloUser>(this, UserManager.EVENT_USER_CHANGED, (HoloUser user) =>
        {
            // Only a different user clears cached pages and lists; a refresh follows only when the
            // new user is not null, so a sign-out just leaves empty lists.
            if(currentUser != user)
            {
                clearStateOfOldUser();
                
                currentUser = user;
                updateList();

                if(currentUser != null) refresh().LogTaskErrors();
            }
            else
            {
                // otherwise the delete will trigger and refreshes the list - this is desired - but some bad ui feedback. 
                //since we should delete locally and upload the delete within a certain time.
                updateList();
            }
        });

        // The comparator passes its arguments as (b, a), which reverses the order
        // compareByDateTimeV2 gives.
        onlineProjects.Sort((a, b) => TourManager.compareByDateTimeV2(b.first, a.first));

        setupAppUpdateChecker();
        updateList();        
        
        // Not awaited: isInternetAvailable stays true until the check completes and overwrites it.
        CheckInternet();
        ListerForInternetUpdate();
    }

    ~JwaProjectListModel()
    {
        // Removes every event bus listener registered with this instance as owner.
        EventBus.RemoveAllEventListeners(this);
    }

    // Filter onlineProjects with local list
    public FilterableList<Pair<Project, bool>> onlineProjects = new FilterableList<Pair<Project, bool>>(new List<Pair<Project, bool>>());
    /// <summary>
    /// Filled only by searchOnlineProjectWith; used instead of onlineProjects while isSearching is
    /// true.
    /// </summary>
    public FilterableList<Pair<Project, bool>> searchOnlineProjects = new FilterableList<Pair<Project, bool>>(new List<Pair<Project, bool>>());
    
    /// <summary>
    /// Read from ProjectStatusManager on each access, so filters set here apply to that shared
    /// list.
    /// </summary>
    public FilterableList<Pair<Project, bool>> localProjects => ProjectStatusManager.getTours();
   
    public bool isSearching => !searchText.isNullOrEmpty();

    private bool isLoadingSearch
    {
        get => _isLoadingSearch;
        set
        {
            if (value != _isLoadingSearch)
            {
                _isLoadingSearch = value;
                modelDelegate?.loadingStateDidUpdate();
            }
        }
    }

    private bool isLoadingRecent
    {
        get => _isLoadingRecent;
        set
        {
            if (value != _isLoadingRecent)
            {
                _isLoadingRecent = value;
                modelDelegate?.loadingStateDidUpdate();
            }
        }
    }

    private bool isLoadingShared
    {
        get => _isLoadingShared;
        set
        {
            if (value != _isLoadingShared)
            {
                _isLoadingShared = value;
                modelDelegate?.loadingStateDidUpdate();
            }
        }
    }

    /// <summary>
    /// True while any of the recent, shared or search loads is running.
    /// </summary>
    public bool isLoading => isLoadingRecent || isLoadingShared || isLoadingSearch;

    // internet available check
    private bool isInternetAvailable = true;

    private async Task CheckInternet() {
        isInternetAvailable = await InternetConnectionHelper.hasInternetV2(1.5f);
    }
    
    private void ListerForInternetUpdate() {
        
        InternetConnectionHelper.setupInternetAvailableListenerV2(this, (status) => {
                        
            // The delegate is told only when the status really changes.
            if (isInternetAvailable != status) {
                                
                isInternetAvailable = status;
                
                modelDelegate?.internetStatusDidUpdate(isInternetAvailable);
            }
        });
        
    }

    private void setupAppUpdateChecker()
    {
        //AppUpdateChecker
        AppUpdateChecker.setupDefaultUpdateChecker(UcHoloplayer.Constants.jobwalkUpdateUrl,
            (details) =>
            {
                appShouldBeUpdatedDetails = details;
                modelDelegate?.appUpdateStatusDidUpdate(appShouldBeUpdatedDetails);
            });
    }

    // Check if app should be updated 
    public bool appUpdateIsAvailable() => appShouldBeUpdatedDetails != null;

    /// <summary>
    /// Call only after appUpdateIsAvailable returns true, because the details stay null until the
    /// checker reports.
    /// </summary>
    public string appUpdateURL() => appShouldBeUpdatedDetails.updateUrl;

    // Check if user-> user must register to access Spaces
    public bool hasUser() => currentUser != null;

    public async Task loginUserIfNeeded(SimpleUiScreen ui)
    {
        // When offline, no login UI is shown and the delegate is told the app is offline. A
        // refresh follows only when login returns a non-null user who differs from the current
        // one.
        if (await InternetConnectionHelper.hasInternetV2())
        {
            HoloUser user = await UserManager.InstanceV2(this).generateLoginUiV2(ui);

            if (user != null && currentUser != user)
            {
                currentUser = user;
                await refresh();
            }
        }
        else
        {
            modelDelegate?.internetStatusDidUpdate(false); 
        }
    }

    void clearStateOfOldUser()
    {
        // Dropping both services makes the next load start again at the first page.
        recentProjectsRequest = null;
        searchProjectsListService = null;
          
        onlineProjects.Clear();
        searchOnlineProjects.Clear();
         
        modelDelegate?.modelDidUpdate();
    }
    
    // refresh local project & projects list from the web
    public async Task<bool> refresh(bool onlyLocal = false)
    {     
        // Returns false when offline or on an exception. The online reload is not awaited, so its
        // errors are only logged and do not change the result; true means the local sync finished.
        try
        {
            if (!await InternetConnectionHelper.hasInternetV2())
            {
                return false;
            }
            
            refreshLocalProjects();
            
            if (!onlyLocal) refreshOnlineProjects().LogTaskErrors();
            
            await syncProjects();

            return true;
        }
        catch (Exception ex)
        {

            Log.e(ex);

            return false;
        }
        
    }
    
    public async Task uploadAll()
    {
        // Every local project that is IN_PROGRESS becomes WAITING, then the sync starts without
        // being awaited.
        foreach (var localProject in localProjects)
        {

            if (localProject.first.status == HoloStatus.IN_PROGRESS)
            {
                localProject.first.setStatus(HoloStatus.WAITING);
            }
            
        }

        syncProjects().LogTaskErrors();
    }
    
    // listen to local list content changes. Search & refresh when necessary.
    void registerRefreshListenerWhenListContentChanges()
    {
        // oldCount is captured by the listener and updated inside it, so it persists between
        // notifications.
        int oldCount = localProjects.Count;
        localProjects.addRefreshRequestListener((a, b, c) =>
        {

            // When the local list shrinks, both paging services are dropped and the online list
            // reloads from its first page.
            if (oldCount > localProjects.Count)
            {
                recentProjectsRequest = null;
                searchProjectsListService = null;

                refreshOnlineProjects().LogTaskErrors();
            }

            // Any change in count removes online entries now present locally and reapplies the
            // local filter; changes that keep the count do nothing here.
            if(oldCount != localProjects.Count)
            {
                oldCount = localProjects.Count;
                filterOnlineProjectsWithLocal();
                updateList();
            }


        });
    }
    
    // change search filter
    public void search(string text)
    {
        searchText = text;
        searchResponseMessage = null;
        
        if(!searchText.isNullOrEmpty())
        {            
            // A non-empty text filters local projects by name and starts a fresh first-page
            // search.
            localProjects.setFilter(e => e != null && onSearchFilterRequest(e.first, searchText));
            searchOnlineProjectWith(searchText, true).LogTaskErrors();
        }
        else
        {              
            // A cleared search reapplies the local filter and removes online entries present
            // locally. It then empties onlineProjects and adds the same projects back on the next
            // frame as new pairs marked false.
            updateList();
            
            filterOnlineProjectsWithLocal();

            var projects = onlineProjects.Map(p => p.first).ToList();
            onlineProjects.Clear();
            
            MainThread.getInstance().execOnNextFrame(() =>
            {
                onlineProjects.AddRange(projects.Map(p => new Pair<Project, bool>(p, false)));
            });
        }
    }

    private void filterOnlineProjectsWithLocal()
    {
        // Works on whichever online list is current. Matches are copied with ToList before removal
        // so the list is not changed while it is being enumerated.
        getCurrentOnlineList().Where(p => localProjects.AnyIncludingFilterObject(e => e.first.id == p.first.id)).ToList().
            ForEach(p => getCurrentOnlineList().Remove(p));
    }

    public bool isCurrentOnlineProjectListEmpty()
    {
        return getCurrentOnlineList().Count == 0;
    }

    public FilterableList<Pair<Project, bool>> getCurrentOnlineList()
    {
        if (isSearching)
        {
            return searchOnlineProjects;
        }

        return onlineProjects;
    }

    // check if element is part of global list
    private bool onSearchOnlineFilterRequest(Project first, string currentSearchString)
    {
        return onSearchFilterRequest(first, currentSearchString) & !localProjects.ContainsProjectV2(first);
    }

    /// <summary>
    /// Search text equal to "debug mode" in any letter case, for example "Debug Mode", makes the
    /// filter ignore names and show every project its status allows.
    /// </summary>
    private bool debugCodeMode =>searchText != null && "debug mode".Equals(searchText.ToLower());

    private bool onSearchFilterRequest(Project elem, string searchString)
    {
        var showElementByStatus = ProjectStatusManager.isAllowedInTheMainList(elem);
        
        // With null text only the status decides; an empty string also passes the name check
        // below.
        if (searchString == null) return showElementByStatus;

        if (debugCodeMode) return showElementByStatus;
        
        // check also if searchString is filtered
        var showElementBySearch = searchString.isNullOrEmpty() || elem.name.ToLower().Contains(searchString.ToLower());

        // Example: text "lob" keeps a project named "Lobby" if its status allows it, because both
        // sides are lowercased.
        return showElementByStatus && showElementBySearch;
    }

    // update UI & filter list & apply local filter
    public bool updateList()
    {
        // Returns what setFilter reports, after notifying the delegate of loading and model
        // changes.
        bool result = localProjects.setFilter(e => e != null && onSearchFilterRequest(e.first, searchText));
        modelDelegate?.loadingStateDidUpdate();
        modelDelegate?.modelDidUpdate();
        
        return result;
    }
    
    // process search with text & update UI on arrive new data
    private async Task searchOnlineProjectWith(string searchText, bool isFirstRequest = false)
    {
        try
        {
            // Created lazily and reused, so loadNextSearchPage continues from the paging state of
            // the earlier search.
            if (searchProjectsListService == null) {                
                searchProjectsListService = new SearchProjectsListService();
            }

            SearchProjectsResponse searchResult = null;
            await Task.Delay(10);
            isLoadingSearch = true;

            if (isFirstRequest)
            {
                searchOnlineProjects.Clear();
                
                searchResult = await searchProjectsListService.search(searchText);
            }
            else
            {
                searchResult = await searchProjectsListService.loadNextSearchPage(searchText);
            }

            isLoadingSearch = false;
            
            // Filter search result & onlineProjects with local project to prevent UI update repeatedly
            if (searchResult != null && !searchResult.data.isNullOrEmpty())
            {
                // A first page that has data replaces the shown results and later pages are
                // appended; an empty or failed page keeps the old results.
                if (isFirstRequest) searchOnlineProjects.Clear();

                // Results whose id matches a local project are skipped, so no project appears in
                // both lists.
                var filteredProjects = searchResult.data.Where(p 
                    => !localProjects.AnyIncludingFilterObject(e =>
                        e.first.id.Equals(p.id)));
                
                searchOnlineProjects.AddRange(filteredProjects.Map(p => new Pair<Project, bool>(p, false)));
            }
            
            // The message is stored even when the page has no data, and is null when the request
            // returned nothing.
            searchResponseMessage = searchResult?.message;
            modelDelegate?.modelDidUpdate();

        }
        catch (Exception e)
        {
            // On failure the loading flag is reset, and the list and message are left as they
            // were.
            Log.e("searchOnlineProjectWith: " + e);
            isLoadingSearch = false;
        }
    }
    
    // upload local project to the web and download missing web projects 
    async Task syncProjects()
    {
        //sync only when user is logged in 
        if (UserManager.InstanceV2(this).loggedInUser == null) return;
        
        //don't sync when no projects are stored 
        if(!localProjects.isNullOrEmpty())
        {
            // make sure downloads are processed
            await SyncProjectListLogic.syncToursWithWebV2();
            // The upload runs only after the web sync finishes.
            await TourSyncHelper.uploadWhenInternetAvailableV2();
        }
        
        // The list is filtered again even when there was nothing to sync.
        updateList();

    }
    
    // Load all projects shared with user & update online list UI
    async Task<bool> loadAllSharedProjects()
    {
        try
        {
            // No user, no internet or a shared load already running returns false without changing
            // the list; the last check stops overlapping calls from adding the same shared
            // projects twice.
            if (!hasUser()) return false;

            if(!await InternetConnectionHelper.hasInternetV2()) return false;
            
            if (isLoadingShared) return false;

            isLoadingShared = true;

            // The user is captured before the request; if it changed meanwhile, the results are
            // discarded so the projects of another user never enter the list.
            var requestUser = currentUser;
            var sharedProjects = await loadSharedProjects(stepSize: 5);
            if (requestUser != currentUser)
            {
                isLoadingShared = false;
                return false;
            }

            // A shared project is skipped only when a local project with the same id has write or
            // read permission.
            var filteredSharedProjects = 
                sharedProjects.Where(shareProject => 
                    !localProjects.AnyIncludingFilterObject(localProject => 
                        localProject.first.id == shareProject.id &&
                        (localProject.first.hasWritePermission() || localProject.first.hasReadPermission())));

            onlineProjects.AddRange(filteredSharedProjects.Map(p => new Pair<Project, bool>(p, false)));
            isLoadingShared = false;
            
            modelDelegate?.modelDidUpdate();

            return true;
        }
        catch (Exception e)
        {
            isLoadingShared = false;
            Log.e("loadAllSharedProjects Error: " + e);
            return false;
        }
    }

    // For Scroll View
    public async Task<bool> loadNextOnlineProjectsPage()
    {

        // The paging source depends on whether a search is active.
        if (isSearching)
        {
            return await loadNextSearchProjectsPage();
        }
        else
        {
            return await loadNextRecentProjectsPageV2();
        }
        
    }

    private async Task<bool> loadNextSearchProjectsPage()
    {

        // Always reports true; search errors are logged inside searchOnlineProjectWith.
        await searchOnlineProjectWith(searchText, false);

        return true;
    }
    
    private async Task<bool> loadNextRecentProjectsPageV2()
    {
        
        if(!hasUser()) return false;
        
        if(!await InternetConnectionHelper.hasInternetV2()) return false;

        // Created lazily; refreshOnlineProjects replaces it and a shrinking local list sets it to
        // null, which restarts paging.
        if(recentProjectsRequest == null)
        {
            recentProjectsRequest = new RecentProjectsList();
        }

        // Returns false when no further page exists, without touching the loading flag.
        if(!recentProjectsRequest.isNewPageAvailable) return false;
        
        isLoadingRecent = true;
        
        try
        {
            // New projects arrive through onNewOnlineProjectsArrived, which adds them to the list.
            await recentProjectsRequest.loadNextPageV2(onNewOnlineProjectsArrived);
            isLoadingRecent = false;
        }
        catch (Exception e)
        {
            Log.e(e);
            isLoadingRecent = false;
            // Still returns true after an error; the failure reaches the UI through
            // didLoadWithError.
            modelDelegate?.didLoadWithError(Tex.t("Loading projects error. Please try again..."));
        }
        
        return true;
    }

    // Add Projects to OnlineList & update UI
    private void onNewOnlineProjectsArrived(List<Project> projects)
    {
        // Keeps only projects the current user may write to that are in neither list; for example,
        // a read-only project on a page is dropped.
        var filteredProjects = 
            projects.
                Filter(p => p.hasWritePermission(currentUser) && 
                                        !onlineProjects.ContainsProjectV2(p) && 
                                        !localProjects.ContainsProjectV2(p)).
                Map(p => new Pair<Project, bool>(p, false));

        onlineProjects.AddRange(filteredProjects);
        modelDelegate?.modelDidUpdate();
    }
    
    /// <summary>
    /// Local projects are held by ProjectStatusManager, so refreshing them only means telling the
    /// delegate.
    /// </summary>
    private void refreshLocalProjects() => modelDelegate?.modelDidUpdate();

    // Clear online list & load new content
    private async Task<bool> refreshOnlineProjects()
    {
        // Without a user or during a search it returns false and leaves onlineProjects untouched.
        if(!hasUser()) return false;

        if (isSearching) return false;
        
        // A new request object restarts recent paging at the first page.
        recentProjectsRequest = new RecentProjectsList();
        
        onlineProjects.Clear();

        var sharedWorked = await loadAllSharedProjects();
        // Shared projects load first, then the first recent page; the result is true only when
        // both loads succeeded.
        return await loadNextRecentProjectsPageV2() & sharedWorked;
    }
}
