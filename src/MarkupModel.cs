/*
 * Provides the model behind the markup dialog, together with the response type its user search
 * returns. Construction loads the project's users before reading the node's markup fields, because
 * the assignee is resolved against that list. Assignee changes from the toggle or from a picked
 * search result update both the selected user and the assign-to-me flag, then notify the delegate.
 * Search filters the user list by words and wraps the result in MarkupModelResultResponse, with a
 * last-saved line on top and no further page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcDropBox.Util;
using UcHoloplayer;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcHoloplayer.DataModel;
using ZentaFen.DataModel;
using RenraVo.SimpleUi.UI.CollectionView;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static ZentaFen.DataModel.MarkupDataUtils;
using Texture2D = UnityEngine.Texture2D;
using UI.Dates;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

public class MarkupModelResultResponse : ISearchResultResponse<User>
{
    public List<User> objects { get; }
    public bool hasNextPage { get; }

    public MarkupModelResultResponse(List<User> objects, bool hasNextPage)
    {
        this.objects = objects;
        this.hasNextPage = hasNextPage;
    }
}

/// <summary>
/// Holds the edit state of one markup node and serves as the assignee search source. Values stay in
/// memory until save() writes them to the node and saves the project.
/// </summary>
public class MarkupModel : ISearchResultModel<User>
{
    /// <summary>
    /// MarkupDialogView's constructor sets this after this model is constructed. Notifications
    /// raised during construction therefore find it null and are skipped by the null checks.
    /// </summary>
    public IMarkupModelDelegate modelDelegate;
    private Node nodeToShow;
    private Project project;

    private User _selectedUser;

    public User selectedUser
    {
        get => _selectedUser;
    }

    private String _status;
    public String status
    {
        get => _status;
    }

    private String _date;
    public String date
    {
        get => _date;
    }

    private String _comment;
    public String comment
    {
        get => _comment;
    }

    private bool _isAssignedToMe;
    public bool isAssignedToMe
    {
        get => _isAssignedToMe;
    }

    private bool _newMarkup;
    public bool isNewMarkup
    {
        get => _newMarkup; 
    }

    private bool _isLoading;

    public MarkupModel(Node nodeToShow, Project project, long slideId, bool newMarkup)
    {
        this.nodeToShow = nodeToShow;
        this.project = project;
        _newMarkup = newMarkup;
        FetchUsers();
        SetMarkupProperties(nodeToShow);
        nodeToShow.SaveMarkupDataDictToJson(project, slideId, false);
    }
    
    private void SetMarkupProperties(Node nodeToShow)
    {
        SetTitle(nodeToShow.displayName);
        SetStatus(nodeToShow.GetMarkupIssueStatusForUI());
        SetDate(nodeToShow.GetMarkupDueDateInStringInUtc());
        SetComment(nodeToShow.GetMarkupIssueComment());
        SetSelectedUser(nodeToShow.GetMarkupIssueAssignee(users));

        // A restored assignee that matches the logged-in user also turns on the assign-to-me flag.
        // SetAssignToMe(true) does this by selecting that user again from the list.
        HoloUser currentUser = UserManager.InstanceV2(this).loggedInUser;
        if(selectedUser != null)
        {
            if(selectedUser.userId == currentUser?.userId)
            {
                SetAssignToMe(true);
            }
        }
    }

    private void SetSelectedUser(User user)
    {
        _selectedUser = user;
        modelDelegate?.DidUpdateUser();
    }

    /// <summary>
    /// Turning on looks up the logged-in user by userId in users, and Find yields null if that user
    /// is absent. When nobody is logged in it returns false and changes nothing. Turning off clears
    /// the assignee and the flag.
    /// </summary>
    public bool SetAssignToMe(bool isOn)
    {
        if(isOn)
        {
            HoloUser currentUser = UserManager.InstanceV2(this).loggedInUser;
            if (currentUser != null)
            {
                _selectedUser = users.Find(u => u.userId == currentUser.userId);    
                _isAssignedToMe = true;
                modelDelegate?.DidUpdateUser();
                return true;
            }
            return false;
        }
        _selectedUser = null;
        _isAssignedToMe = false;
        modelDelegate?.DidUpdateUser();
        return true;
    }

    private String _title;
    public String title
    {
        get => _title;
    }
    
    public void SetTitle(String title)
    {
        _title = title;
    }

    public void SetStatus(String status)
    {
        _status = status;
    }

    public void SetDate(String date)
    {
        _date = date;
    }

    public void SetComment(String comment)
    {
        _comment = comment;
    }

    /// <summary>
    /// Only the title is required. A null or empty title shows a toast and returns false, which
    /// keeps the dialog from saving.
    /// </summary>
    public bool isDataValid()
    {
        if (title.isNullOrEmpty())
        {
            Toast.show("Please enter the title of the markup".t());
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes each field to the node, then the thumbnail. It then starts the slide container's
    /// status update without awaiting it, logging any task errors. It returns true in every case.
    /// </summary>
    public bool save()
    {
        nodeToShow.SaveMarkupTitle(title);
        nodeToShow.SaveMarkupIssueStatus(status);
        nodeToShow.SaveMarkupIssueDueDateInUtc(date);
        nodeToShow.SaveMarkupComment(comment);
        nodeToShow.SaveMarkupIssueAssigne(selectedUser);
        TakeMarkupScreenshotAndSaveIt();
        ZentaFen.TourManager.getSlideContainer(project).updateStatusV2(project).LogTaskErrors();
        return true;
    }

    private List<User> users;

    /// <summary>
    /// When the project yields no users, this falls back to a list holding only the logged-in user,
    /// so assign-to-me can still find that user.
    /// </summary>
    private void FetchUsers()
    {
        users = MarkupDataUtils.GetUserList(project);
        if (users.isNullOrEmpty())
        {
            users = new List<User>();
            HoloUser loggedInUser = UserManager.InstanceV2(this).loggedInUser;
            users.Add(new User { name = loggedInUser.name, userId = loggedInUser.userId, mail = loggedInUser.mailAddress });
        }
    }

    private void TakeMarkupScreenshotAndSaveIt()
    {
        //this means we opened the markup screen with an existing markup - we don't want to override anything
        if (nodeToShow.markupData != null && nodeToShow.markupData.issue != null && !nodeToShow.markupData.issue.thumbnail.isNullOrEmpty())
        {
            return;
        }
        
        bool success = false;
        Texture2D screenshot = ScreenshotHelper.takeScreenshotWithoutUiCanvases();
        var bytes = screenshot.EncodeToPNG();
    
        FileX folder = project.getProjectFolder(true).getChild("thumbnails", true);
        // The name has one-second resolution, so two saves within the same second map to the same
        // file.
        string filename = $"markup-thumbnail-{DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")}.png";
        FileX fileToSave = folder.getChild(filename, true);

        try
        {
            success = IO.saveToFile(fileToSave, bytes);
        }
        catch(Exception e)
        {
            Log.e("Markup thumbnail file does not exist " + e);
            return;
        }
        
        // Only a successful write is recorded on the node as its thumbnail source.
        if (success)
        {
            nodeToShow.SaveMarkupThumbnailLocalSource(fileToSave);
        }
        
    }
    
    /// <summary>
    /// An empty search returns an empty list with no last-saved entry. Otherwise the matching users
    /// follow that entry at index 0. hasNextPage is false either way.
    /// </summary>
    public async Task<ISearchResultResponse<User>> Search(string searchText)
    {
        _isLoading = true;
        
        if (users == null)
        {
            FetchUsers();
        }
        
        if (searchText.isNullOrEmpty() || (users == null))
        {
            _isLoading = false;
            filteredUsers = new List<User>();
            return new MarkupModelResultResponse(filteredUsers, false);
        }

        filteredUsers = users
            .Filter(user => SearchInUser(user, searchText))
            .ToList();

        AddLastModifiedTextOntheList();
        _isLoading = false;
        return new MarkupModelResultResponse(filteredUsers, false);
    }

    private void AddLastModifiedTextOntheList()
    {
        // Converts project.modifiedAt from a Unix timestamp to local time and formats it as
        // abbreviated month, day and four-digit year. It is shown as the first row through a User
        // whose only set field is mail.
        var lastModified = default(DateTime).NewDateTimeFromUnixTimestamp( project.modifiedAt).ToLocalTime().ToString("MMM d, yyyy");
        User lastModifiedUser = new User() {mail = "As of last save on {0}".t(lastModified)}; //hack 
        filteredUsers.Insert(0, lastModifiedUser);
    }

    /// <summary>
    /// Splits the lowercased search and the user's name on spaces and adds the lowercased mail. The
    /// user matches if any search word is a substring of any of these. For example 'jo sm' matches
    /// a user named 'John Smith' because 'jo' is inside 'john'.
    /// </summary>
    private bool SearchInUser(User user, string search)
    {
        var searchWords = search.ToLower().Split(" ");
        var userSearch = new List<string>();

        if (!user.name.isNullOrEmpty())
        {
            userSearch = user.name?.ToLower().Split(" ").ToList();
        }

        userSearch = userSearch.Append(user.mail.ToLower()).ToList();

        return searchWords.Any(x => userSearch.Any(y => y.Contains(x)));
    }

    public Task<ISearchResultResponse<User>> LoadNextPage()
    {
        return null;
    }

    public bool isLoading
    {
        get => _isLoading;
    }

    private List<User> filteredUsers = new List<User>();

    /// <summary>
    /// Returns the list last built by Search, including its last-saved entry.
    /// </summary>
    public List<User> objects
    {
        get => filteredUsers;
    }

    /// <summary>
    /// A null selection clears the assignee through SetAssignToMe(false). Any other user becomes
    /// the assignee, and the assign-to-me flag is set when its userId equals the logged-in user's.
    /// </summary>
    public void ItemDidSelect(User user)
    {
        if (user == null)
        {
            SetAssignToMe(false);
        }
        else
        {
            HoloUser currentUser = UserManager.InstanceV2(this).loggedInUser;
            // Throws if no user is logged in.
            _isAssignedToMe = user.userId == currentUser.userId;
            _selectedUser = user;
            modelDelegate.DidUpdateUser();
        }
    }
}
