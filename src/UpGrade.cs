/*
 * A shared page counter; the menu test expects opening the menu to reset it to 0.
 */
using UnityEngine;

public class UpGrade : MonoBehaviour
{
    public static int PageCount;
}
