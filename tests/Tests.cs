/*
 * Drives the game's scripts through the stub engine: each test builds scenes with Program and
 * steps frames with GameObject.Run. Console output is captured per test instance, and the
 * assertions count or match the logged lines. Parallel runs are off because the scene, the
 * invokes, Time and PlayerPrefs are static and shared. Time.time is never reset between tests, so
 * timings are read relative to the current frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit makes a fresh instance for each test, so this writer holds only that test's output.
    /// </summary>
    public Tests() => System.Console.SetOut(output);

    /// <summary>
    /// Lines are compared after trimming, so a trailing carriage return from Windows newlines
    /// doesn't change the count.
    /// </summary>
    int Lines(string line) => output.ToString().Split('\n').Count(written => written.Trim() == line);

    Vector3[] Positions(params GameObject[] objects) => objects.Select(placed => placed.transform.position).ToArray();

    [Fact]
    public void MenuOpens()
    {
        // Set to 3 so the later check shows that the menu reset it to 0.
        UpGrade.PageCount = 3;
        MainMenu menu = Program.Menu();
        GameObject[] movers = { menu.Char, menu.topStrip, menu.bottomStrip };
        Vector3[] placed = Positions(movers);
        GameObject.Run(0.02f);
        Assert.Equal("250", menu.Coins_txt.text);
        Vector3[] started = Positions(movers);
        // One frame in, the movers stand 150 units off their placed spots: Char to the left, the
        // top strip up and the bottom strip down.
        Assert.Equal(new[] { placed[0].x - 150, placed[1].y + 150, placed[2].y - 150 }, new[] { started[0].x, started[1].y, started[2].y });
        // 0.34 s is 17 frames, which leaves the background fill about half done.
        GameObject.Run(0.34f);
        Assert.InRange(menu.Bg.fillAmount, 0.4f, 0.6f);
        GameObject.Run(3);
        Assert.Equal(0.98f, menu.Bg.fillAmount);
        Assert.Equal(placed, Positions(movers));
        // The tick is expected six times during the opening, while the theme and the ad call are
        // expected once each.
        Assert.Equal(new[] { 6, 1, 1 }, new[] { Lines("Menu plays Tick"), Lines("Music plays Theme"), Lines("AdManager.RunActions(Menu, 1, 0)") });
        Assert.Equal(0, UpGrade.PageCount);
        // Memory above 2500 expects quality 2, exactly 2500 expects 1 and 1900 expects 0; the menu
        // is rebuilt each time because it picks the level in its first frame.
        foreach ((int memory, int level) in new[] { (2501, 2), (2500, 1), (1900, 0) })
        {
            SystemInfo.systemMemorySize = memory;
            Program.Menu();
            GameObject.Run(0.02f);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
    }

    [Fact]
    public void MenuButtons()
    {
        foreach ((string button, string level) in new[] { ("Play", "NewMission"), ("Settings", "Settings"), ("Store", "Store"), ("Nothing", "MainMenu") })
        {
            Program.Menu().ButtonClick(button);
            Assert.Equal(level, Application.loadedLevelName);
        }
        // No frame runs before the clicks, so nothing woke up and the output holds only the four
        // clicks.
        Assert.Equal(string.Join("\n", Enumerable.Repeat("Menu plays Click", 4)), output.ToString().Trim());
        MainMenu menu = Program.Menu();
        GameObject.Run(0.02f);
        foreach ((string button, string call) in new[] { ("ach", "ShowAchievements()"), ("lead", "ShowLeaderBoards()"), ("mGames", "ShowMoreGames()"), ("share", "FacebookShare(0)") })
        {
            menu.ButtonClick(button);
            Assert.EndsWith("AdManager." + call, output.ToString().Trim());
        }
        // Four clicks from the first loop plus four from this one.
        Assert.Equal(8, Lines("Menu plays Click"));
    }

    [Fact]
    public void LevelStarts()
    {
        foreach (bool positionSet in new[] { false, true })
        {
            AlertManager alert = Program.Mission();
            // Set before the first frame so that the start-up placement sees it.
            alert.PlayerPositionSet = positionSet;
            GameObject.Run(0.02f);
            SmoothMouseLook look = SmoothMouseLook.mee;
            Assert.Equal(new[] { -30F, 30F, -20F, 20F }, new[] { look.minimumX, look.maximumX, look.minimumY, look.maximumY });
            Transform player = GameManager.Instance.Player.transform;
            Assert.Equal(alert.PlayerPos.transform.position, player.position);
            // Without PositionSet the player is expected to be parented to the spot; with it, only
            // moved there.
            Assert.Equal(positionSet ? null : alert.PlayerPos.transform, player.parent);
        }
    }

    [Fact]
    public void FirstShotAlertsAndRunsTheChosenEnemies()
    {
        AlertManager alert = Program.Mission();
        GameObject.Run(0.02f);
        alert.FirstShooted();
        Assert.True(alert.FirstShoot);
        Enemy[] enemies = new[] { alert.AlertChars[0], alert.RunChars[0], alert.AlertNRunChars[0] }.Select(chosen => chosen.GetComponent<Enemy>()).ToArray();
        // The expected values run Guard, Driver, Boss: alert, run, and both.
        Assert.Equal(new[] { true, false, true }, enemies.Select(enemy => enemy.Alerted));
        Assert.Equal(new[] { false, true, true }, enemies.Select(enemy => enemy.Running));
        Assert.False(alert.AlertAll);
        alert.AlertEvery();
        Assert.True(alert.AlertAll);
    }

    [Fact]
    public void EnemyWearsOneOfItsDresses()
    {
        AlertManager alert = Program.Mission();
        Renderer dressed = alert.AlertChars[0].GetComponent<Renderer>();
        Renderer plain = alert.RunChars[0].GetComponent<Renderer>();
        Material own = plain.material;
        // An empty dress list must leave the enemy in its own material.
        alert.RunChars[0].GetComponent<MaterialRandomizer>().MyDresses = new Material[0];
        GameObject.Run(0.02f);
        Assert.Contains(dressed.material, alert.AlertChars[0].GetComponent<MaterialRandomizer>().MyDresses);
        Assert.Same(own, plain.material);
    }

    [Fact]
    public void EscapingCarDrivesToItsTarget()
    {
        foreach (string tag in new[] { "CarEnemy", "Car" })
        {
            Program.Mission();
            MoveCar car = GameObject.Find("Car").GetComponent<MoveCar>();
            car.gameObject.tag = tag;
            // With the target at (30, 7, 40), one second expects (1.8, 0, 2.4): 3 units along the
            // flat direction (30, 40)/50, with the height kept at 0.
            car.Target.transform.position = new Vector3(30, 7, 40);
            GameObject.Run(1);
            Assert.Equal(new Vector3(1.8f, 0, 2.4f).ToString(), car.transform.position.ToString());
            Assert.False(GameManager.Instance.MissionLost);
            car.StopCar();
            // Placed 3 units short after StopCar, the car must stay put, yet MissionLost is
            // expected only for the CarEnemy tag.
            car.transform.position = new Vector3(30, 7, 37);
            GameObject.Run(1);
            Assert.Equal(new Vector3(30, 7, 37), car.transform.position);
            Assert.Equal(tag == "CarEnemy", GameManager.Instance.MissionLost);
        }
    }

    [Fact]
    public void FollowerWalksToItsTarget()
    {
        Program.Mission();
        MoveTowards follower = GameObject.Find("Follower").GetComponent<MoveTowards>();
        GameObject.Run(0.02f);
        // Measured after the first frame; one more second must close 0.5 units, which is 0.01 per
        // frame at the fixed step.
        float distance = Vector3.Distance(follower.transform.position, follower.Target.transform.position);
        GameObject.Run(1);
        Assert.Equal(distance - 0.5f, Vector3.Distance(follower.transform.position, follower.Target.transform.position), 3);
        // A null target must stop the follower where it stands.
        follower.Target = null;
        Vector3 stopped = follower.transform.position;
        GameObject.Run(1);
        Assert.Equal(stopped, follower.transform.position);
    }
}
