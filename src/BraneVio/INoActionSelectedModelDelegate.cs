/*
 * Declares the callbacks a model raises when plugin upload or align commands arrive, and the model
 * contract that holds that delegate and the current project.
 */
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

namespace BraneVio
{
    public interface INoActionSelectedModelDelegate
    {
        void onUploadCommandRecievedNoProjct(UploaderWebServer.PluginCommand command, FileX slideContainerFromPlugin, string pathToMetadataFile);
        void onUploadCommandRecievedWithProjct(UploaderWebServer.PluginCommand command, Project project, FileX slideContainerFromPlugin, string pathToMetadataFile);
        void onAlignReceived(FileX pluginSheetImageFile);
    }

    public interface INoActionSelectedModel
    {
        INoActionSelectedModelDelegate modelDelegate { get; set; }
        Project project { get; set; }
    }
}
