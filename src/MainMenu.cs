/*
 * Plays the main menu's entrance animation with iTween, shows the saved coin total, picks a
 * quality level from system memory, and routes button names to scene loads or AdManager calls.
 * Start queues every tween and a delayed sound. Changevalues receives the background fill value
 * that ValueTo drives, and LoopSound reschedules itself a fixed number of times.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject topStrip;
    public GameObject bottomStrip;
    public GameObject Char;
    public GameObject title;
    public GameObject flags;
    public Image Bg;
    public GameObject[] objectsType1, objectsType2, objectsType3, objectsType4;

    public Text Coins_txt;

    public AudioClip[] _myClickSound;
    public AudioSource[] _myClickSource;
    int _count = 0;

    float moveValue = 150;
    float buildTexPageWidth = 1280;
    float buildTexPageHeight = 800;
    void Start()
    {
        // GetInt returns 0 when the "TotalMoney" key has never been saved.
        Coins_txt.text = PlayerPrefs.GetInt("TotalMoney").ToString();
        // Each update passes a value rising from 0 to 0.98 over 0.7 s to Changevalues, which
        // writes it to Bg.fillAmount; ignoretimescale keeps this running even when timeScale is 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.98f, "time", 0.7f, "onupdate", "Changevalues", "ignoretimescale", true));
		// MoveFrom starts the object offset by moveValue (150) and tweens it back to where it is
		// now, so the top strip drops in from above and the bottom strip rises from below.
		iTween.MoveFrom(topStrip, iTween.Hash ("y", (topStrip.transform.position.y + moveValue), "time",0.5f,"delay",0.2f));
        iTween.MoveFrom(bottomStrip, iTween.Hash("y", (bottomStrip.transform.position.y - moveValue), "time", 0.5f, "delay", 0.2f));
        foreach (GameObject obj in objectsType4)
        {
            iTween.ScaleFrom(obj, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutBounce));
        }
        iTween.MoveFrom(Char, iTween.Hash("x", (Char.transform.position.x - moveValue), "time", 0.5f, "delay", 0.3f));
        // Staggered starts: the objectsType2 entries begin at 1.5 s, 1.6 s, 1.7 s and so on, and
        // the objectsType1 entries begin at 1.8 s with the same 0.1 s step.
        float delayTime = 1.5f;
        foreach (GameObject obj in objectsType2)
        {
            // Clears any tween already on the object so it does not compete with the entrance
            // move.
            iTween.Stop(obj);
            iTween.MoveFrom(obj, iTween.Hash("y", (obj.transform.position.y - moveValue), "time", 0.5f, "delay", delayTime));
            delayTime += 0.1f;
        }
        delayTime = 1.8f;
        foreach (GameObject obj in objectsType1)
        {
            iTween.Stop(obj);
            iTween.MoveFrom(obj, iTween.Hash("y", (obj.transform.position.y + moveValue), "time", 0.5f, "delay", delayTime));
            delayTime += 0.1f;
        }
        foreach (GameObject obj in objectsType3)
        {
            iTween.MoveFrom(obj, iTween.Hash("x", -250, "y", -150, "time", 0.8f, "easeType", iTween.EaseType.easeInOutElastic));
        }
        // A pingPong ScaleFrom loops endlessly between the given scale and the current one; the
        // differing periods of 4, 5 and 6 s keep these pulses out of step.
        iTween.ScaleFrom(Char, iTween.Hash("x", 0.95f, "y", 0.95f, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleFrom(title, iTween.Hash("x", 0.97f, "y", 0.97f, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.ScaleFrom(flags, iTween.Hash("x", 0.96f, "y", 0.96f, "time", 6, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        // Indexes objectsType1 directly, so that array needs at least one element.
        iTween.ScaleFrom(objectsType1[0], iTween.Hash("x", 0.92f, "y", 0.92f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        // The first LoopSound call lines up with the first objectsType2 entrance at 1.5 s.
        Invoke("LoopSound", 1.5f);
        UpGrade.PageCount = 0;
        AdManager.instance.RunActions(AdManager.PageType.Menu, 1, 0);
        SoundObj.mee.PlaySound();
        // systemMemorySize is in megabytes. For example, 4096 gives level 2, 2048 gives level 1,
        // and 1024 gives level 0; passing true also applies the expensive quality changes.
        if (SystemInfo.systemMemorySize > 2500)
        {
            QualitySettings.SetQualityLevel(2, true);
        }
        else if (SystemInfo.systemMemorySize > 1900)
        {
            QualitySettings.SetQualityLevel(1, true);
        }
        else
        {
            QualitySettings.SetQualityLevel(0, true);
        }
    }
    void LoopSound()
    {
        // _count passes this check for the values 0 through 5, so the clip plays six times, 0.12 s
        // apart, and is never reset afterward.
        if (_count <= 5)
        {
            _myClickSource[1].clip = _myClickSound[1];
            _myClickSource[1].Play();
            Invoke("LoopSound", 0.12f);
            _count++;
        }
    }
    void Changevalues(float _val)
    {
        Bg.fillAmount = _val;
    }
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Sizes the inset against the 1280x800 reference page; for example, a texture 640 wide on
        // a screen 1920 wide becomes 960 pixels wide.
        guitextureName.pixelInset = new Rect(0, 0,
        Screen.width * (textureWidth / buildTexPageWidth),
        Screen.height * (textureHeight / buildTexPageHeight));
    }
    public void ButtonClick(string _btn)
    {
        // The click plays before the name is checked, so a string that matches none of the cases
        // (the comparison is exact and case-sensitive) still sounds.
        _myClickSource[0].clip = _myClickSound[0];
        _myClickSource[0].Play();
        if (_btn == "Play")
        {
            Application.LoadLevel("NewMission");

        }
        if (_btn == "ach")
        {
			Debug.Log ("ach");
			AdManager.instance.ShowAchievements ();
		}
        if (_btn == "lead")
        {
			Debug.Log ("lead");
			AdManager.instance.ShowLeaderBoards ();
		}
        if (_btn == "Settings")
        {
			Application.LoadLevel("Settings");
		}
        if (_btn == "Store")
        {
			Application.LoadLevel("Store");
		}
        if (_btn == "mGames")
        {
            AdManager.instance.ShowMoreGames();
        }
        if (_btn == "rate")
        {
        }
        if (_btn == "share")
        {
            AdManager.instance.FacebookShare(0);
        }
    }
}
