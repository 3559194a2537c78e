/// <summary>
/// Holds only a settable delegate; the constructor does nothing.
/// </summary>
public class UploaderMainListModel : IUploaderMainListModel {
    public UploaderMainListModelDelegate modelDelegate { get; set; }

    public UploaderMainListModel() {
    }
}
