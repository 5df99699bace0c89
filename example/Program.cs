// The program's start. It does the engine's part: it lays out the menu and a mission scene in code,
// as their scene files would, runs their frames and prints what each script did.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Lays out the main menu as its scene file would: it clears the scene, stores 250 coins under
    /// TotalMoney, adds the ad and music objects, then adds the menu with every object, text and
    /// sound it reads. Nothing runs until GameObject.Run.
    /// </summary>
    public static MainMenu Menu()
    {
        // LoadLevel empties the scene and the pending Invokes, so it must come before any object
        // is made.
        Application.LoadLevel("MainMenu");
        PlayerPrefs.SetInt("TotalMoney", 250);
        new GameObject("AdManager").AddComponent<AdManager>();
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "Theme" };
        music.AddComponent<SoundObj>();
        MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
        // These are the resting spots: after the first frame the tests find Char 150 units left
        // and the strips 150 units further out, and after three seconds back here.
        menu.topStrip = At("TopStrip", 0, 350, 0);
        menu.bottomStrip = At("BottomStrip", 0, -350, 0);
        menu.Char = At("Char", -400, -100, 0);
        menu.title = At("Title", 0, 200, 0);
        menu.flags = At("Flags", 400, 200, 0);
        menu.Bg = new GameObject("Bg").AddComponent<Image>();
        menu.Coins_txt = new GameObject("Coins").AddComponent<Text>();
        menu.objectsType1 = new[] { At("Settings", 300, 250, 0) };
        menu.objectsType2 = new[] { At("Play", 0, -250, 0) };
        menu.objectsType3 = new[] { At("MoreGames", 500, -300, 0) };
        menu.objectsType4 = new[] { At("CoinIcon", 500, 350, 0) };
        menu._myClickSound = new[] { new AudioClip { name = "Click" }, new AudioClip { name = "Tick" } };
        // Both sources sit on the Menu object and the stub's Play logs the owner's name, so clicks
        // and ticks print as "Menu plays Click" or "Menu plays Tick".
        menu._myClickSource = new[] { menu.gameObject.AddComponent<AudioSource>(), menu.gameObject.AddComponent<AudioSource>() };
        return menu;
    }

    /// <summary>
    /// Lays out a mission: a camera, a player that GameManager holds, the AlertManager with a spot
    /// and three lists of characters, a car driving to Exit and a follower walking to the player.
    /// </summary>
    public static AlertManager Mission()
    {
        Application.LoadLevel("Mission");
        new GameObject("Camera").AddComponent<SmoothMouseLook>();
        GameObject player = At("Player", 0, 0, 0);
        new GameObject("GameManager").AddComponent<GameManager>().Player = player;
        AlertManager alert = new GameObject("AlertManager").AddComponent<AlertManager>();
        alert.PlayerPos = At("PlayerPos", 5, 2, 3);
        // The Crate has no Enemy, so Main's query drops it: GetComponent gives null, which the
        // implicit bool reads as false.
        alert.AlertChars = new[] { NewEnemy("Guard"), new GameObject("Crate") };
        alert.RunChars = new[] { NewEnemy("Driver") };
        alert.AlertNRunChars = new[] { NewEnemy("Boss") };
        GameObject car = At("Car", 0, 0, 0);
        // The tests expect reaching the target to set MissionLost only while the car keeps this
        // tag.
        car.tag = "CarEnemy";
        car.AddComponent<MoveCar>().Target = At("Exit", 12, 0, 16);
        At("Follower", 5, 2, -3).AddComponent<MoveTowards>().Target = player;
        return alert;
    }

    static GameObject At(string name, float x, float y, float z)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    /// <summary>
    /// Each enemy starts on the Default material with two dresses; the tests expect the first frame
    /// to swap in one of them.
    /// </summary>
    static GameObject NewEnemy(string name)
    {
        GameObject enemy = new GameObject(name);
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<Renderer>().material = new Material { name = "Default" };
        enemy.AddComponent<MaterialRandomizer>().MyDresses = new[] { new Material { name = "Desert" }, new Material { name = "Forest" } };
        return enemy;
    }

    static void Main(string[] args)
    {
        MainMenu menu = Menu();
        // Three seconds at the fixed 0.02 s step is 150 frames, enough for the opening moves and
        // the background fill to settle.
        GameObject.Run(3);
        Console.WriteLine($"Coins {menu.Coins_txt.text}, background fill {menu.Bg.fillAmount}, quality level {QualitySettings.GetQualityLevel()}");
        // Each argument names a button; Play, Settings and Store load another level, and any other
        // name leaves MainMenu loaded.
        foreach (string button in args)
        {
            menu.ButtonClick(button);
            Console.WriteLine($"After {button}: level {Application.loadedLevelName}");
        }
        AlertManager alert = Mission();
        GameObject.Run(0.02f);
        alert.FirstShooted();
        MoveCar car = GameObject.Find("Car").GetComponent<MoveCar>();
        // Vector3.MoveTowards returns the target itself once it is within one step, so the
        // distance can reach exactly 0.
        while (Vector3.Distance(car.transform.position, car.Target.transform.position) > 0)
        {
            GameObject.Run(1);
        }
        SmoothMouseLook look = SmoothMouseLook.mee;
        Transform player = GameManager.Instance.Player.transform;
        Console.WriteLine($"Look limits x {look.minimumX} to {look.maximumX}, y {look.minimumY} to {look.maximumY}; player at {player.position} under {player.parent.name}");
        foreach (Enemy enemy in alert.AlertChars.Concat(alert.RunChars).Concat(alert.AlertNRunChars).Select(chosen => chosen.GetComponent<Enemy>()).Where(enemy => enemy))
        {
            Console.WriteLine($"{enemy.name}: dress {enemy.gameObject.GetComponent<Renderer>().material.name}, alerted {enemy.Alerted}, running {enemy.Running}");
        }
        Console.WriteLine($"Car at {car.transform.position}, follower at {GameObject.Find("Follower").transform.position}, target escaped {GameManager.Instance.MissionLost}");
    }
}
