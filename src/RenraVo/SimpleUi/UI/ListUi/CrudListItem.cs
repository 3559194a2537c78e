namespace RenraVo.SimpleUi.UI.ListUi
{
    /// A model shown as a row of a CRUD list.
    public interface CrudListItem
    {
        string getTitle();
        string getSubtext();
        string getIconPath();
    }
}
