using UnityEngine;

/// <summary>
/// The language setting, 0 to 7, stored under "lng".
/// </summary>
public class lang : MonoBehaviour
{
    public int lng;

    void Start()
    {
        lng = PlayerPrefs.GetInt("lng");
    }
}
