using Boxit2.Responses;

namespace UcDropbox
{
    /// <summary>
    /// One entry of a Dropbox folder listing (file or folder) as the list screen shows it.
    /// </summary>
    public class DropboxListItemV2
    {
        public Metadata metaData;

        public DropboxListItemV2(Metadata metaData)
        {
            this.metaData = metaData;
        }

        public bool isFolder { get { return metaData.tag == "folder"; } }
    }
}
