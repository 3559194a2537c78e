/*
 * View model linking a SearchResultInputFieldView to an ISearchResultModel of TestItem. Text
 * changes run a model search and reload the view from index 0. Preparing each cell fills in the
 * name and email. Near the end of the list, it loads the next page while the last result reported
 * one. Selecting an item clears the results, puts its name into the field and reloads.
 */
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.CollectionView;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public class TestSearchResultInputFieldViewModel : ISearchResultInputFieldViewModel
{
    public SearchResultInputFieldView view { get; set; }
    public ISearchResultModel<TestItem> model;

    public TestSearchResultInputFieldViewModel(ISearchResultModel<TestItem> model)
    {
        this.model = model;
    }

    public int NumberOfItems()
    {
        // A null model counts as zero items.
        return model?.objects.Count ?? 0;
    }

    public void PrepareCellView(GameObject cell, IndexPath indexPath)
    {
        // Cells past the loaded items are left unchanged.
        if (model.objects.Count <= indexPath.item) return;

        var dynamicCell = cell.GetComponent<TitleCollectionViewCell>();
        var item = model.objects[indexPath.item];
        dynamicCell.setTitle(item.name, item.email);

        LoadNextPageIfNeeded(indexPath).LogTaskErrors();
    }

    bool hasNextPage = false;
    private async Task LoadNextPageIfNeeded(IndexPath indexPath)
    {
        // Paging triggers within 4 items of the end: with 20 items, cell 17 loads and cell 16 does
        // not. hasNextPage starts false, so paging waits for a search result. isLoading prevents a
        // second concurrent load.
        if (NumberOfItems() - indexPath.item < 4 && !model.isLoading && hasNextPage)
        {
            var result = await model.LoadNextPage();
            // A null result, as returned on failure or cancellation, leaves hasNextPage and the
            // view unchanged.
            if (result != null)
            {
                hasNextPage = result.hasNextPage;
                view.ReloadItems(-1);
            }
        }
    }

    public void ItemDidSelectAtIndexPath(IndexPath indexPath)
    {
        // The item is read before the list is cleared; afterwards the index no longer refers to
        // it.
        var item = model.objects[indexPath.item];

        model.objects.Clear();
        view.SetSelectedData(item.name);
        view.ReloadItems(-1);
    }

    public async Task TextDidUpdate(string text)
    {
        try
        {
            var result = await model.Search(text);

            if (result != null)
            {
                hasNextPage = result.hasNextPage;
                view.ReloadItems(0);
            }
        }
    catch (System.Exception ex)
        {
            Log.e(ex);
        }
        
    }
}
