/*
 * Holds a crop rectangle and its two handles, and fills any reference left unset from the children
 * named Handle1, Handle2 and CropBox in Start. Callers size and place the crop box, and read each
 * handle's world position as a 2D point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
 
public class Cropbox2d : MonoBehaviour {
	public GameObject cropbox;
	public GameObject handle1;
	public GameObject handle2;

	public void Start(){

        if (handle1 == null)
		    handle1 = gameObject.aEx_GetChild("Handle1").gameObject;

        if (handle2 == null)
		    handle2 = gameObject.aEx_GetChild("Handle2").gameObject;

        if (cropbox == null)
		    cropbox = gameObject.aEx_GetChild("CropBox").gameObject;
	}

    public void setSizeOffset(Vector2 size, Vector3 offset) {
       // The cast expects the crop box to have a RectTransform.
       var cropBoxRectTransform = (cropbox.transform as RectTransform);

       cropBoxRectTransform.SetSize(size);
       // The offset is set as localPosition, so it is relative to the crop box's parent.
       cropBoxRectTransform.localPosition = offset;
    }

    public Vector2 getHandle1Position() {
       // The conversion to Vector2 drops z.
       return handle1.transform.position;
    }

    public Vector2 getHandle2Position() {
       return handle2.transform.position;
    }
}
