/*
 * Pairs a section with an item index; CollectionView passes section 0.
 */
namespace RenraVo.SimpleUi.UI.CollectionView
{
    public class IndexPath
    {
        public int section;
        public int item;

        public IndexPath(int section, int item)
        {
            this.section = section;
            this.item = item;
        }
    }
}
