/*
 * Places the player at a spawn point when the scene starts and, on the first shot, tells three
 * designer-assigned groups of enemies to alert, run, or do both. The static mee field gives other
 * scripts access to the instance. Awake sets that handle, Start positions the player, and
 * FirstShooted triggers the three group loops in a fixed order.
 */
using UnityEngine;

public class AlertManager : MonoBehaviour
{
    public GameObject[] AlertChars;
    public GameObject[] RunChars;
    public GameObject[] AlertNRunChars;
    public bool FirstShoot;
    public bool AlertAll;
    public float minimumX = -30F;
    public float maximumX = 30F;

    public float minimumY = -20F;
    public float maximumY = 20F;

    public GameObject PlayerPos;
    GameObject Player;
    public GameObject FollowWaypnts;

    public float[] pointerCorrection;

    public static AlertManager mee;

    public bool PlayerPositionSet;

    public GameObject[] EnemiesSetActive;

    public float MaxXToSee;
    public float MaxYToSee;
    public bool Train1Sound;
    public bool Train2Sound;
    public bool helicoptersound;
    public float DelayTrainSound;

    void Awake()
    {
        print("Alert");
        // Every instance overwrites mee in its own Awake, so if several exist, the last one to
        // wake is the one others see.
        mee = this;
        // Adjusts the mouse-look limits only when that other singleton already exists at this
        // point.
        if (SmoothMouseLook.mee)
        {
            SmoothMouseLook.mee.ChangeMinMaxValues();
        }
    }
	void Start ()
    {
        // GameManager.Instance and its Player must already be set before this Start runs.
        Player = GameManager.Instance.Player;
        Player.transform.position = PlayerPos.transform.position;
        AlertAll = false;
        FirstShoot = false;
        if (!PlayerPositionSet)
        {
            Player.transform.parent = PlayerPos.transform;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
    public void AlertEvery()
    {
        AlertAll = true;
    }
    public void FirstShooted()
    {
        // The flag is set first, then the groups are notified in order: alert, run, alert-and-run.
        FirstShoot = true;
        AlertSelected();
        RunSelected();
        AlertAndRun();
    }
    public void AlertSelected()
    {
        if (AlertChars.Length > 0)
        {
            for (int i = 0; i <= (AlertChars.Length - 1); i++)
            {
                // Entries without an Enemy component are skipped rather than called.
                if (AlertChars[i].GetComponent<Enemy>())
                {
                    AlertChars[i].GetComponent<Enemy>().AlertMe();
                }
            }
        }
    }
    void RunSelected()
    {
        if (RunChars.Length > 0)
        {
            for (int i = 0; i <= (RunChars.Length - 1); i++)
            {
                if (RunChars[i].GetComponent<Enemy>())
                {
                    RunChars[i].GetComponent<Enemy>().RunMe();
                }
            }
        }
    }
    void AlertAndRun()
    {
        if (AlertNRunChars.Length > 0)
        {
            for (int i = 0; i <= (AlertNRunChars.Length - 1); i++)
            {
                if (AlertNRunChars[i].GetComponent<Enemy>())
                {
                    AlertNRunChars[i].GetComponent<Enemy>().AlerNRun();
                }
            }
        }
    }

   
}
