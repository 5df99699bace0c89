/*
 * Slides the object toward Target across the horizontal plane at Speed units per second until
 * StopCar is called. A car tagged CarEnemy reports "TargetRanAway" to the GameManager object once
 * it is within 4 units.
 */
using UnityEngine;

public class MoveCar : MonoBehaviour
{

    public GameObject Target;
    public float Speed = 3;
    bool CanMove;
	// Use this for initialization
	void Start ()
    {
        CanMove = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (CanMove)
        {
            // The object keeps its own y, so it never climbs or sinks to the target's height.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z), Speed * Time.deltaTime);
        }
        // The distance check includes height and runs every frame, even after StopCar, so the
        // message repeats for as long as the car stays in range.
        if (Vector3.Distance(transform.position, Target.transform.position) <= 4 )
        {
            if (gameObject.tag == "CarEnemy")
            {

                GameObject.Find("GameManager").SendMessage("TargetRanAway");
            }
        }
	}
    public void StopCar()
    {
        CanMove = false;
    }
}
