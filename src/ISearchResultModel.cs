using System.Collections.Generic;
using System.Threading.Tasks;

/// A paged search: the results so far, a new search, the next page.
public interface ISearchResultModel<T>
{
    List<T> objects { get; }

    bool isLoading { get; }

    Task<ISearchResultResponse<T>> Search(string searchText);

    Task<ISearchResultResponse<T>> LoadNextPage();

    void ItemDidSelect(T item);
}
