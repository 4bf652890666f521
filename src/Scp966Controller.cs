/*
 * Walks a creature back and forth between two walls, and hurts the player while they stand in its
 * trigger. Trigger contacts with objects tagged 966l and 966r set IsLeft, which picks the walking
 * direction. Objects tagged ply set or clear IsPlayerInside. Each Update while isAct either walks
 * it (player outside) or holds it idle and applies damage on a frame count.
 */
using UnityEngine;

public class Scp966Controller : MonoBehaviour
{

    public bool isat;
    public bool isAct;

    public anim966 anim;

    public float speed = 1f;

    public bool IsLeft;

    public bool IsPlayerInside;

    public int middleD;

    public EffScreen ScreenEffects;

    public int time;
    public int time1;

    public stats stats;

    public float PlayerDistance;
    public float disl;
    public float disr;

    public AudioClip impact;
    public AudioClip impact1;

    private AudioSource audio;

    public Transform Scp096Transform;
    public Transform PlayerTransform;

    public GameObject WallLeft;
    public GameObject WallRight;

    public Transform WallLeftPoint;
    public Transform WallRightPoint;

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "966l")
        {

            IsLeft = true;
        }
    if (target.tag == "966r")
        {

            IsLeft = false;
        }
    if (target.tag == "ply")
        {

            IsPlayerInside = true;
            
        }
        

    }
    void OnTriggerExit2D(Collider2D target)
    {
    
    
            if (target.tag == "ply")
            {

                IsPlayerInside = false;

            

        }


    }

    void Update()
    {
        if (isAct)
        {
            if (IsPlayerInside)
            {
                // A separate 500-frame sound loop. It is not reset when the player leaves, so it
                // resumes from its count on the next entry.
                time1 += 1;
                if(time1 == 500)
                {
                    time1 = 0;
                    audio = GetComponent<AudioSource>();

                    audio.PlayOneShot(impact1, 0.7f);
                }
            }

            if (!IsPlayerInside)
            {
                this.anim.PlayWalk();
                time = 0;
                if(IsLeft == true)
                {
                    // Rotation is applied to this object, but movement is applied to
                    // Scp096Transform.
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    Vector3 dir = (WallRight.transform.position - transform.position).normalized;
                    Scp096Transform.Translate(dir * speed * Time.deltaTime);
                }
                
                if (IsLeft == false)
                {
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    Vector3 dir = (WallLeft.transform.position - transform.position).normalized;
                    // The direction toward WallLeft is scaled by -speed. Translate works in the
                    // moved transform's local space by default, so its rotation affects which way
                    // this step points in the world.
                    Scp096Transform.Translate(dir * -speed * Time.deltaTime);
                }
            }
            else
            {
                this.anim.PlayIdle();
                // Every 20 frames inside costs 30 hp, with a pain effect and a sound. time is
                // zeroed on every outside frame, so each new entry waits a full 20 frames.
                time += 1;
                if(time == 20)
                {
                    time = 0;
                    this.stats.hp -= 30;
                    ScreenEffects.isPain();

                    audio = GetComponent<AudioSource>();

                    audio.PlayOneShot(impact, 0.7f);

                }
            }
        }
        else
        {
            this.anim.PlayIdle();
        }
    }
}
