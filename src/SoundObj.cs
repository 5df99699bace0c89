/*
 * Global handle to the last woken instance, which plays its object's AudioSource.
 */
using UnityEngine;

public class SoundObj : MonoBehaviour
{
    public static SoundObj mee;

    void Awake()
    {
        mee = this;
    }
    public void PlaySound()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
}
