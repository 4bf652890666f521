using UnityEngine;

/// <summary>
/// The player's blink. todo counts down the frames to the next blink; setting it to 0 makes the
/// player blink at once.
/// </summary>
public class blinck : MonoBehaviour {

    public int todo = 300;
    public bool isbl;
    public bool isblin;
    public int time;

    void Update()
    {
        if (todo > 0)
        {
            todo -= 1;
        }
        else
        {
            // The eyes stay shut for 10 frames. isblin stays set until Scp173Teleporter clears it.
            isbl = true;
            isblin = true;
            time += 1;
            if (time >= 10)
            {
                time = 0;
                isbl = false;
                todo = 300;
            }
        }
    }
}
