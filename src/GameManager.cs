/*
 * Exposes the last woken instance globally, with the player and a flag that TargetRanAway sets.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public GameObject Player;
    public bool MissionLost;

    void Awake()
    {
        Instance = this;
    }
    public void TargetRanAway()
    {
        MissionLost = true;
    }
}
