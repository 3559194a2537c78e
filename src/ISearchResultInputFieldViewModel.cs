using System.Threading.Tasks;
using RenraVo.SimpleUi.UI.CollectionView;

/// The model behind a SearchResultInputFieldView: it fills the result list and hears the typed
/// text and the chosen result.
public interface ISearchResultInputFieldViewModel : ICollectionViewDataSource, ICollectionViewDelegate
{
    SearchResultInputFieldView view { get; set; }

    Task TextDidUpdate(string text);
}
