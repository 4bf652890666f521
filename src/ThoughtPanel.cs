using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's thought in mindText while isAct holds, and hides it after 200 frames.
/// </summary>
public class ThoughtPanel : MonoBehaviour
{
    public bool isAct;
    public Text mindText;
    public int time;

    void Update()
    {
        mindText.gameObject.SetActive(isAct);
        if (isAct)
        {
            time += 1;
            if (time >= 200)
            {
                time = 0;
                isAct = false;
            }
        }
    }
}
