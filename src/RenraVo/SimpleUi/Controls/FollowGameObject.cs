using UnityEngine;
using RenraVo.SimpleUi;

namespace RenraVo.SimpleUi.Controls {

	class FollowGameObject : MonoBehaviour {
        public GameObject gameObjectToFollow;
        public bool enableLerp = true;
        public bool useMostInnerWrapperGoForPosition = true;
        public float omega = 10f;

        GameObject targetGo;
        Vector3 velocity; //For Lerp


        public void OnEnable() {
            targetGo = setTargetGo(gameObjectToFollow);
        }

        //Should use most inner object as target if path neglect
        private GameObject setTargetGo(GameObject go) {
            // Descends through single-child chains and follows the innermost object. It stops at
            // the first object with zero or several children.
            if (go != null && useMostInnerWrapperGoForPosition) {
                while (go.aEx_GetChildCount() == 1) {
                    go = go.aEx_GetChild(0);
                }
            }
            return go;
        }

        public void Update() {

            //If an element is added(e.g. new radio button clicked) the objects are not present in start method(nullpointer), so set them as soon as they are available
            if(targetGo == null) {
                targetGo = setTargetGo(gameObjectToFollow);
            }

            if (targetGo == null) {
                // Still null after the retry, the component disables itself. It looks again only
                // on the next enable.
                enabled = false;
            } else {
                if (enableLerp) {
                    transform.position = UnityEngine.Lerp.lerpTo(transform.position, targetGo.transform.position, velocity, Time.deltaTime, omega);
                } else {
                    transform.position = targetGo.transform.position;
                }
            }
        }
    }
}
