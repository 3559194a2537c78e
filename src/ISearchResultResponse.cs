using System.Collections.Generic;

/// One page of search results and whether another page follows.
public interface ISearchResultResponse<T>
{
    List<T> objects { get; }

    bool hasNextPage { get; }
}
