using UnityEngine;

/// <summary>
/// Holds the SCP-714 object that Scp049Controller moves to "droppos".
/// </summary>
public class Scp714Dropper : MonoBehaviour
{
    public GameObject scp714;
}
