/*
 * Assigns one of MyDresses at random to this object's Renderer when it wakes; with an empty array,
 * the existing material is kept.
 */
using UnityEngine;

public class MaterialRandomizer : MonoBehaviour
{
    public Material[] MyDresses;
    int RandomDress;
	// Use this for initialization
	void Awake ()
    {
        if (MyDresses.Length > 0)
        {
            // The integer Range excludes its upper bound, so the index is always valid.
            RandomDress = Random.Range(0, MyDresses.Length);
            for (int i = 0; i < MyDresses.Length;i++ )
            {
                if (i == RandomDress)
                {
                    gameObject.GetComponent<Renderer>().material = MyDresses[i];
                }
            }
        }
	}
}
