/*
 * Fake search model. Each page load waits three seconds and appends one generated TestItem, so the
 * list grows by one per page. Search cancels any pending load, clears the list and loads page 0.
 * LoadNextPage reuses the same token, so a new search also cancels older page loads. Each response
 * shares the live list and reports a next page while it holds fewer than 20 items. Any failure,
 * including cancellation, is logged and returns null.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

public class TestSearchResultModel : ISearchResultModel<TestItem>
{
    private List<TestItem> list = new List<TestItem>();
    CancellationTokenSource _cancellationTokenSource;
    string searchText = "";
    private int currentPage;
    private bool loading;

    async Task<ISearchResultResponse<TestItem>> LoadPage(int page, CancellationToken token)
    {
        try
        {
            // currentPage is set before the delay, so it advances even when the load is cancelled.
            currentPage = page;
            loading = true;
            await Task.Delay(3000, token);
            // Page 0 clears again after the delay, dropping items added in the meantime.
            if (page == 0)
            {
                list.Clear();
            }

            list.Add(new TestItem()
            {
                name = $"User {list.Count}",
                email = $"user{list.Count}@mail.example"
            });

            // 19 items report a next page; at 20 paging stops.
            var response = new TestResponse(list, list.Count < 20);

            loading = false;

            return response;

        }
        catch (System.Exception ex)
        {
            Log.e(ex.Message);
            loading = false;

            return null;
        }
        
    }

    public bool isLoading => loading;

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<TestItem> objects => list;

    public void ItemDidSelect(TestItem item)
    {
        
    }

    public Task<ISearchResultResponse<TestItem>> Search(string searchText)
    {
        this.searchText = searchText;
        _cancellationTokenSource?.Cancel();
        _cancellationTokenSource = new CancellationTokenSource();
        objects.Clear();
        return LoadPage(0, _cancellationTokenSource.Token);
    }

    public Task<ISearchResultResponse<TestItem>> LoadNextPage()
    {
        // The token source is only created in Search, so Search must run before this.
        return LoadPage(currentPage + 1, _cancellationTokenSource.Token);
    }
}

public class TestItem
{
    public string name;
    public string email;
}

public class TestResponse : ISearchResultResponse<TestItem>
{
    /// <summary>
    /// Holds the model's list instance itself, so it changes as later pages are added.
    /// </summary>
    public List<TestItem> objects { get; }
    public bool hasNextPage { get; }

    public TestResponse(List<TestItem> objects, bool hasNextPage)
    {
        this.objects = objects;
        this.hasNextPage = hasNextPage;
    }
}
