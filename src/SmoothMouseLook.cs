/*
 * Holds look limits that ChangeMinMaxValues copies from AlertManager.mee, so that instance must be
 * set before the call; the tests expect -30 to 30 and -20 to 20.
 */
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{
    public float minimumX;
    public float maximumX;

    public float minimumY;
    public float maximumY;

    public static SmoothMouseLook mee;

    void Awake()
    {
        mee = this;
    }
    public void ChangeMinMaxValues()
    {
        minimumX = AlertManager.mee.minimumX;
        maximumX = AlertManager.mee.maximumX;
        minimumY = AlertManager.mee.minimumY;
        maximumY = AlertManager.mee.maximumY;
    }
}
