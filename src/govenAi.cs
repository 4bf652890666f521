/*
 * Damages the player on a timer while they are inside this object's trigger. It only does so while
 * lib.item3 is 5 and Vision.isAct is true. Entering and leaving with an object tagged ply turns
 * isAct on and off.
 */
using UnityEngine;

public class govenAi : MonoBehaviour {

    public int time;
    public stats stats;
    public bool isAct;

    public EffScreen ScreenEffects;

    public NightVision Vision;
    public Inventory lib;
    public AudioClip impact;

    private AudioSource audio;

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "ply")
        {
            isAct = true;
        }


    }

    void OnTriggerExit2D(Collider2D target)
    {
        if (target.tag == "ply")
        {
            isAct = false;
        }


    }


    void Update()
    {
        if(this.lib.item3 == 5)
        {
            if(this.Vision.isAct)
            {
                if(isAct)
                {
                    
                        // Every 40 counted frames costs 100 rp and 45 hp. The count is zeroed when
                        // the player is outside, but it is kept unchanged while item3 or the
                        // vision condition is off.
                        time = time + 1;
                        if (time >= 40)
                        {
                            time = 0;
                            this.stats.rp -= 100;
                            this.stats.hp -= 45;
                            ScreenEffects.isRas();
                        
                        audio = GetComponent<AudioSource>();

                        audio.PlayOneShot(impact, 0.7f);
                    }
                }
                else
                {
                    time = 0;
                }
            }
        }
        
    }

}
