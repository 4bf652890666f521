/*
 * Drives a pursuer once per physics step, and only while isAct is set. When the player is within 1
 * unit and either Inventory slot holds item id 7, it shows txt and runs the screen effect, and
 * after 75 steps it moves the object held by drop1 or drop2 to "droppos" and empties that slot.
 * Without that item, contact takes 100 hp from stats every 20 steps. It then handles vertical
 * bands split at y -28 and -45: if the player is in another band, it walks to a named link point
 * and jumps to that point's partner; if both share a band, it chases directly. The isleft flag,
 * set by colide triggers, picks whether the left or right object is shown.
 */
using UnityEngine;

public class Scp049Controller : MonoBehaviour
{

    public GameObject left;
    public GameObject right;

    /// <summary>
    /// Holds the player distance from this step. The band-change branches overwrite it with the
    /// distance to a link point, but they never run in the same step as the chase branches, so the
    /// 20-unit chase test still sees the player distance.
    /// </summary>
    public float DistanceToPlayer;
    public float disd;

    public bool isAct;
    public bool isleft;
    public achiv achiv;
    public Inventory lib;

    public float disl;
    public float disr;

    public Transform plyl;
    public Transform plyr;
    public Transform PlayerTransform;
    public int speed;
    public stats stats;
    public EffScreen ScreenEffect;
    /// <summary>
    /// Counts physics steps of unbroken contact. The item-drop and damage timers share it, and it
    /// resets to 0 whenever the player is 1 unit or more away.
    /// </summary>
    public int time = 0;



    public Scp714Dropper drop1;
    public DROP2 drop2;

    public GameObject txt;




    void FixedUpdate()
    {

        if (isAct)
        {


            



            DistanceToPlayer = Vector3.Distance(PlayerTransform.position, transform.position);

            if(DistanceToPlayer < 1)
            {

                // Either slot qualifies. If both hold 7, a cycle empties only slot 1, and slot 2
                // is emptied on the next 75-step cycle.
                if (lib.item1 == 7 || lib.item2 == 7)
                {
                    // Raises shared achievement progress at index 6 once; later contacts leave it
                    // at 1.
                    if (achiv.progress[6] < 1) 
                    {
                        achiv.progress[6] += 1;
                    }
                    

                    txt.SetActive(true);



                    ScreenEffect.isOtr();
                    time++;

                    // With Unity's default 0.02 s fixed step, 75 steps is 1.5 s of contact. Once
                    // no slot holds 7, the else branch takes over, and the same counter then times
                    // the damage hits.
                    if (time >= 75) 
                    {
                        time = 0;




                        if (lib.item1 == 7)
                        {
                            drop1.scp714.transform.position = GameObject.Find("droppos").transform.position;
                            lib.item1 = 0;
                            lib.s1 = 0;
                        }
                        else if (lib.item2 == 7)
                        {
                            drop2.scp714.transform.position = GameObject.Find("droppos").transform.position;
                            lib.item2 = 0;
                            lib.s2 = 0;
                        }
                    }


                }
                else
                {

                    time++;
                    // The first hit lands after 20 steps of contact, which is 0.4 s at the default
                    // fixed step, and each later hit comes another 20 steps after that.
                    if (time >= 20)
                    {
                        time = 0;

                        stats.hp = stats.hp - 100;

                        ScreenEffect.isPain();
                    }
                }


            }
            else
            {
                // Leaving contact resets the shared counter and hides the prompt, so any progress
                // toward a drop or a hit is lost.
                time = 0;
                txt.SetActive(false);
            }


            




            // Band changes pair the link points UP with MID1 and MID2 with DWN, and reaching
            // within 1 unit of one places the pursuer on its partner. Example: with the pursuer at
            // y -10 and the player at y -30, the first branch runs, so the pursuer walks to UP and
            // then appears at MID1. A y of exactly -28 or -45 matches none of these or the chase
            // tests.
            if (transform.position.y > -28 && PlayerTransform.position.y < -28)
            {
                DistanceToPlayer = Vector3.Distance(GameObject.Find("UP").transform.position, transform.position);
                if (DistanceToPlayer > 1)
                {
                    Vector3 targetDir = (GameObject.Find("UP").transform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
                else
                {
                    transform.position = GameObject.Find("MID1").transform.position;
                }
            }
            else if (transform.position.y < -28 && transform.position.y > -45 && PlayerTransform.position.y > -28)
            {
                DistanceToPlayer = Vector3.Distance(GameObject.Find("MID1").transform.position, transform.position);
                if (DistanceToPlayer > 1)
                {
                    Vector3 targetDir = (GameObject.Find("MID1").transform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
                else
                {
                    transform.position = GameObject.Find("UP").transform.position;
                }
            }
            else if (transform.position.y < -28 && transform.position.y > -45 && PlayerTransform.position.y < -45)
            {
                DistanceToPlayer = Vector3.Distance(GameObject.Find("MID2").transform.position, transform.position);
                if (DistanceToPlayer > 1)
                {
                    Vector3 targetDir = (GameObject.Find("MID2").transform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
                else
                {
                    transform.position = GameObject.Find("DWN").transform.position;
                }
            }
            else if (transform.position.y < -45 && PlayerTransform.position.y > -45)
            {
                DistanceToPlayer = Vector3.Distance(GameObject.Find("DWN").transform.position, transform.position);
                if (DistanceToPlayer > 1)
                {
                    Vector3 targetDir = (GameObject.Find("DWN").transform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
                else
                {
                    transform.position = GameObject.Find("MID2").transform.position;
                }
            }



            // Same-band chase: the sprite is picked by isleft, and the pursuer closes in only
            // while the player is within 20 units; beyond that it stays put.
            if (transform.position.y > -28 && PlayerTransform.position.y > -28)
            {
                if (!isleft)
                {
                    left.SetActive(false);
                    right.SetActive(true);
                }
                else
                {
                    left.SetActive(true);
                    right.SetActive(false);
                }

                if (DistanceToPlayer <= 20)
                {
                    Vector3 targetDir = (PlayerTransform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
            }
            else if (transform.position.y < -28 && PlayerTransform.position.y < -28 && transform.position.y > -45 && PlayerTransform.position.y > -45)
            {
                if (!isleft)
                {
                    left.SetActive(false);
                    right.SetActive(true);
                }
                else
                {
                    left.SetActive(true);
                    right.SetActive(false);
                }

                if (DistanceToPlayer <= 20)
                {
                    Vector3 targetDir = (PlayerTransform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
            }
            else if (transform.position.y < -45 && PlayerTransform.position.y < -45)
            {


                if (!isleft)
                {
                    left.SetActive(false);
                    right.SetActive(true);
                }
                else
                {
                    left.SetActive(true);
                    right.SetActive(false);
                }

                if (DistanceToPlayer <= 20)
                {
                    Vector3 targetDir = (PlayerTransform.position - transform.position).normalized;
                    transform.Translate(targetDir * speed * Time.deltaTime);
                }
            }


        }

    }
}
