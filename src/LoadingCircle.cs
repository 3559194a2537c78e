/*
 * Spins its RectTransform around Z at 200 degrees per second, scaled by Time.deltaTime so speed
 * does not depend on frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingCircle : MonoBehaviour
{
    float rotateSpeed = 200f;
    RectTransform rectComponent;

    void Start()
    {
        rectComponent = GetComponent<RectTransform>();
    }

    void Update()
    {
        rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
    }
}
