// Stand-in for the game's bridge to its ad, achievement, leaderboard, more-games and Facebook
// services, which are not rebuilt here: each call only writes a line that names it.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public enum PageType { Menu }

    public static AdManager instance;

    void Awake() => instance = this;
    public void RunActions(PageType page, int first, int second) => Debug.Log($"AdManager.RunActions({page}, {first}, {second})");
    public void ShowAchievements() => Debug.Log("AdManager.ShowAchievements()");
    public void ShowLeaderBoards() => Debug.Log("AdManager.ShowLeaderBoards()");
    public void ShowMoreGames() => Debug.Log("AdManager.ShowMoreGames()");
    public void FacebookShare(int id) => Debug.Log($"AdManager.FacebookShare({id})");
}
