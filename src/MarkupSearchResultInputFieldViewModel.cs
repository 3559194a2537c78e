/*
 * Connects an assignee search model to the SearchResultInputFieldView. Typed text either runs a
 * model search and reloads the list, or clears the assignee when the text is empty. The view then
 * asks for the item count and fills each cell from model.objects. Picking a row checks
 * registration and write permission before the user is handed to the model, and the list is
 * cleared afterwards.
 */
using System;
using UcHoloplayer.UI;
using RenraVo.SimpleUi.UI.CollectionView;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using UcHoloplayer.Util;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;

public class MarkupSearchResultInputFieldViewModel : ISearchResultInputFieldViewModel
{
    /// <summary>
    /// Set from outside after construction; TextDidUpdate and ItemDidSelectAtIndexPath use it
    /// without a null check, so it must be assigned first.
    /// </summary>
    public SearchResultInputFieldView view { get; set; }

    private ISearchResultModel<User> model;

    public MarkupSearchResultInputFieldViewModel(ISearchResultModel<User> model)
    {
        this.model = model;
    }

    /// <summary>
    /// The header row from AddLastModifiedTextOntheList counts as an item.
    /// </summary>
    public int NumberOfItems()
    {
        return model?.objects.Count ?? 0;
    }

    /// <summary>
    /// The cell must carry a TitleCollectionViewCell, because the component is used without a null
    /// check.
    /// </summary>
    public void PrepareCellView(GameObject cell, IndexPath indexPath)
    {
        // Guards against the list having shrunk since the view asked for the count.
        if (model.objects.Count <= indexPath.item)
        {
            return;
        }
        
        TitleCollectionViewCell view = cell.GetComponent<TitleCollectionViewCell>();

        User user = model.objects[indexPath.item];
        string userName = GetUserName(user);
        view.setTitle(userName, user.mail);
        
        // Only the "As of last save" header row has a null name with a mail set.
        if (userName == null && user.mail != null)
        {
            view.SetFontStyleAndTextColor(ColorUtil.HexToColor("898989"), ColorUtil.HexToColor("898989"), FontStyle.Normal);
        }
        else if (!user.IsRegistered())
        {
            // An unregistered user gets the same first colour as the other grey rows but black for
            // the second value, in italic, so a pending invite stands apart from a user without
            // permission.
            view.SetFontStyleAndTextColor(ColorUtil.HexToColor("898989"), Color.black, FontStyle.Italic);
        }
        else if (!user.HasWritePermission())
        {
            view.SetFontStyleAndTextColor(ColorUtil.HexToColor("898989"), ColorUtil.HexToColor("898989"), FontStyle.Normal);
        }
        else
        {
            view.SetFontStyleAndTextColor(Color.black, Color.black, FontStyle.Normal);
        }

    }
    
    /// <summary>
    /// A user without an authority type shows the raw name, which is null for the header row. An
    /// unregistered user with an authority type shows the translated "Pending Invite" text instead
    /// of a name.
    /// </summary>
    private string GetUserName(User user)
    {
        if (user.authorityType.isNullOrEmpty())
        {
            return user.name;
        } 
        else if (!user.IsRegistered())
        {
            return "Pending Invite".t();
        }
        else
        {
            return user.name;
        }
    }

    /// <summary>
    /// The checks run in order, and only the header row is skipped without a toast. For example, an
    /// unregistered user without write permission gets only the registration message.
    /// </summary>
    public void ItemDidSelectAtIndexPath(IndexPath indexPath)
    {
        User user = model.objects[indexPath.item];
        // Ignores the header row, which has neither a name nor an authority type.
        if (user.name.isNullOrEmpty() && user.authorityType.isNullOrEmpty())
        {
            return;
        }
        
        if (!user.IsRegistered())
        {
            Toast.show("Assignees must be registered".t());
            return;   
        }

        if (!user.HasWritePermission())
        {
            Toast.show("Assignees must have edit permission".t());
            return;
        }
        
        // The model is told first, so its assignee and assign-to-me state are updated before the
        // list is emptied and the field text is set.
        model.ItemDidSelect(user);
        // Clearing the shared result list hides the dropdown once ReloadItems runs.
        model.objects.Clear();
        view.SetSelectedData(user.name);
        view.ReloadItems(-1);
    }

    public async Task TextDidUpdate(string text)
    {
        if (text.isNullOrEmpty())
        {
            // Emptying the text also unassigns, including clearing assign-to-me.
            model.ItemDidSelect(null);
            model.objects.Clear();
            view.SetSelectedData("");
            view.ReloadItems(-1);
        }
        else
        {
            try
            {
                // Any exception from the search is logged here instead of leaving the async
                // method, and the view is then not reloaded.
                var response = await model.Search(text);
                if (response != null)
                {
                    view.ReloadItems(0);
                }
            } 
            catch (Exception e)
            {
                Log.e(e);
            }
        }
    }
}
