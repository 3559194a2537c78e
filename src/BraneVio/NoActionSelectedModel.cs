/*
 * Connects incoming plugin events to the screen that acts as this model's delegate. The
 * constructor requests the current intents and installs an align handler on the uploader web
 * server singleton. That handler wraps the received JSON path in a FileX and forwards it. It also
 * subscribes to the "Event upload mode" bus event, which calls the with-project or no-project
 * delegate method depending on whether project is set. Until modelDelegate is assigned, every
 * event is silently dropped.
 */
using UcHoloplayer;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace BraneVio
{
    public class NoActionSelectedModel : INoActionSelectedModel
    {
        public Project project { get; set; }
        public INoActionSelectedModelDelegate modelDelegate { get; set; }
        private FileX slideContainerFromPlugin;
        public NoActionSelectedModel()
        {
            IntentFilter.instance().getCurrentIntents();
            // Assigning the handler replaces whatever handler the singleton held before, so the
            // most recently constructed model receives align events.
            UploaderWebServer.instance().onAlignReceived = (e) => {
                FileX pluginFile = new FileX(e.pluginJsonPath);
                modelDelegate?.onAlignReceived(pluginFile);
            };

            EventBus.AddEventListener<string, UploaderWebServer.PluginCommand, string>(this, "Event upload mode", (jsonPath, command, pathToMetadataFile) => {
                // The file is kept in a field as well as passed on, so the last upload's container
                // stays on the model.
                slideContainerFromPlugin = new FileX(jsonPath);

                if (project != null)
                {
                    modelDelegate?.onUploadCommandRecievedWithProjct(command, project, slideContainerFromPlugin, pathToMetadataFile);
                }
                else
                {
                    modelDelegate?.onUploadCommandRecievedNoProjct(command, slideContainerFromPlugin, pathToMetadataFile);
                }
            });
        }
    }
}
