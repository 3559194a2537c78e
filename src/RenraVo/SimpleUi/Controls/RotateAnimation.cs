/*
 * Spins the object each frame by speed degrees per second around rotateAxis, independent of frame
 * rate.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    public class RotateAnimation : MonoBehaviour {

        public Vector3 rotateAxis = Vector3.up;
        public float speed = 100f;

	    void Update () {
            transform.Rotate(rotateAxis * Time.deltaTime * speed);
        }
    }

}
