using UnityEngine;

public class MoveTowards : MonoBehaviour
{

    public GameObject Target;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Target)
        {
            // Moves toward the target at a fixed 0.5 units per second; nothing happens while
            // Target is unset or destroyed.
            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, 0.5f * Time.deltaTime);
        }
	}
}
