/*
 * Holds two flags that the alert calls set; AlerNRun sets both, and nothing here clears them.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public bool Alerted;
    public bool Running;

    public void AlertMe()
    {
        Alerted = true;
    }
    public void RunMe()
    {
        Running = true;
    }
    public void AlerNRun()
    {
        AlertMe();
        RunMe();
    }
}
