// Own code of the program, written from its callers (file browser selections, JWSettingsScreenV2):
// an entry a file browser lists; a picked file is handed on as its FileX.
namespace RenraVo.SimpleUi.Util
{
    public interface IFileItem
    {
    }
}
