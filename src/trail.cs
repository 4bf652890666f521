/*
 * Counts frames and destroys its own GameObject on the frame after time reaches 400.
 */
using UnityEngine;

public class trail : MonoBehaviour {

    public int time;

    void Update()
    {
        if (time < 400) { time += 1; }else if(time >= 400){
            Destroy(gameObject);
        }
    }
}
