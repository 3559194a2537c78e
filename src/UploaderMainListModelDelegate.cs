/// <summary>
/// Own code of the program, written from its callers (IUploaderMainListModel, UploaderMainListModel):
/// the delegate that receives the uploader list's commands; nothing calls a member of it yet.
/// </summary>
public interface UploaderMainListModelDelegate
{
}
