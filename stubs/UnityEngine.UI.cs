// Stand-in for the UI part of the Unity engine: the members that the main menu sets.
namespace UnityEngine.UI;

public class Image : Component
{
    public float fillAmount;
}

public class Text : Component
{
    public string text;
}
