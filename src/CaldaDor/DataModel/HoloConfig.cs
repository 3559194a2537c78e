/*
 * Bundles display flags, a Unity camera, a 3D-model toggle that defaults to true, two callback
 * hooks and the ModelLoader that the constructor requires.
 */
using UcModelLoader;
using RenraVo.SimpleUi.Util;


namespace CaldaDor.DataModel
{
    public class HoloConfig
    {

        public bool show;
        public bool onMobile;
        public UnityEngine.Camera cam;
        public bool show3dModelInScene = true;
        public System.Func<Node, FileX, UnityEngine.GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode;
        public UnityEngine.Events.UnityAction<UnityEngine.EventSystems.PointerEventData> onClickCommandOnSphere;
        public ModelLoader modelLoader;
        public HoloConfig(ModelLoader modelLoader)
        {
            this.modelLoader = modelLoader;
        }
    }
}
