/*
 * Cycles the object's local rotation through a list of Euler angles, either tweening with
 * LeanTween or setting it at once. currentRotation is the index that next and last step from, with
 * wraparound. OnEnable reapplies it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoToggleRotation : MonoBehaviour
{
    public List<Vector3> rotations = new List<Vector3>();
    public int currentRotation = 0;
    public bool animate = true;
    public float animDurInS = .6f;
    public LeanTweenType easeAnim = LeanTweenType.easeInOutBounce;

    void OnEnable()
    {
        toggleRotation(currentRotation);
    }

    public void toggleNextRotation()
    {
        setNextRotationInDirection(1);
    }

    public void toggleLastRotation()
    {
        setNextRotationInDirection(-1);
    }

    public void toggleRotation(int rotationId)
    {
        // currentRotation is not updated here, so a later next or last step starts from the old
        // index.
        applyRotation(rotationId);
    }

    /// <summary>
    /// Captures the present local rotation as a new list entry.
    /// </summary>
    void addCurrentRotationInEditor()
    {
        rotations.Add(transform.localRotation.eulerAngles);
    }

    void setNextRotationInDirection(int direction)
    {
        // With 3 rotations, index 0 and direction -1, this gives (0+3-1)%3 = 2.
        currentRotation = (currentRotation + rotations.Count + direction) % rotations.Count;
        applyRotation(currentRotation);
    }

    bool applyRotation(int rotationId)
    {
        // An out-of-range index changes nothing and returns false.
        if (rotationId >= 0 && rotationId < rotations.Count)
        {
            if (animate)
            {
                LeanTween.rotateLocal(gameObject, rotations[rotationId], animDurInS).setEase(easeAnim);
            }
            else
            {
                transform.localRotation = Quaternion.Euler(rotations[rotationId]);
            }

            return true;
        }

        return false;
    }
}
