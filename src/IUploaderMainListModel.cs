/// <summary>
/// Model contract exposing only a settable UploaderMainListModelDelegate.
/// </summary>
public interface IUploaderMainListModel
{
    UploaderMainListModelDelegate modelDelegate { get; set; }
}
