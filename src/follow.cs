/*
 * Runs a three-stage encounter each frame while isAct is set and stats.isPd is 0; otherwise all
 * three overlays are hidden. In Stage 1, StaticOverlay shows within 13 units, and isat latches
 * once the player comes within 6 units. Ten frames later it plays impact, sets the Animator bool
 * "zzx" and moves to Stage 2. After 625 more frames, Stage 3 shows the scream overlays, moves
 * Scp096Transform toward the player or a side target, and drains health on contact.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
    public stats stats;
    public EffScreen eff;

    public int time;
    /// <summary>
    /// Only 1, 2 and 3 have any effect. Any other value leaves the overlays as they were and halts
    /// progress.
    /// </summary>
    public int Stage;

    /// <summary>
    /// Once the 6-unit check sets it, nothing here clears it, so the stages keep advancing even if
    /// the player moves away.
    /// </summary>
    public bool isat;
    public bool isAct;

    public float DistanceToPlayer;
    public float disl;
    public float disr;

    public AudioClip impact;
    public AudioClip impact1;
    AudioSource audio;

    public GameObject target;
    public GameObject targetl;
    public GameObject targetr;
    public GameObject StaticOverlay;
    public GameObject ScreamOverlay;
    public GameObject BackgroundObject;

    public Transform Scp096Transform;
    public Transform PlayerTransform;
    public Transform plyl;
    public Transform plyr;

    public float speed = 1;

    // Update is called once per frame
    void Update()
    {
        if (isAct) 
        {
            if (stats.isPd == 0)
            {

                DistanceToPlayer = Vector3.Distance(PlayerTransform.position, transform.position);
                disl = Vector3.Distance(plyl.position, transform.position);
                disr = Vector3.Distance(plyr.position, transform.position);

                if (Stage == 1)
                {
                    if (DistanceToPlayer <= 13)
                    {
                        StaticOverlay.SetActive(true);
                    }
                    else
                    {
                        StaticOverlay.SetActive(false);
                    }

                    BackgroundObject.SetActive(false);
                    ScreamOverlay.SetActive(false);
                }

                if (Stage == 2)
                {
                    StaticOverlay.SetActive(false);
                    BackgroundObject.SetActive(false);
                    ScreamOverlay.SetActive(false);
                }

                if (Stage == 3)
                {
                    StaticOverlay.SetActive(false);
                    BackgroundObject.SetActive(true);
                    ScreamOverlay.SetActive(true);
                }












                if (DistanceToPlayer <= 6)
                {
                    isat = true;
                }

                if (isat)
                {

                    if (Stage == 1)
                    {    
                        time++;

                        if (time >= 10)
                        {
                            audio = GetComponent<AudioSource>();
                            audio.PlayOneShot(impact, 0.7F);

                            Stage = 2;
                            time = 0;
                            GetComponent<Animator>().SetBool("zzx", true);


                        }


                    }
                    else if (Stage == 2)
                    {

                        time++;

                        // Counts frames, so the 625-frame wait is about 10 s at 60 frames per
                        // second and shorter or longer at other rates.
                        if (time >= 625)
                        {
                            Stage = 3;
                            time = 0;
                        }
                    }
                    else if (Stage == 3)
                    {

                        GetComponent<Animator>().SetBool("zzx", false);
                        // Within 12 units it heads straight for target. Beyond that it heads for
                        // targetr, turned 180° about y, when plyr is closer than plyl, and for
                        // targetl at 0° when plyl is closer. With equal distances neither branch
                        // runs, so it stays still and keeps its rotation.
                        if (DistanceToPlayer <= 12)
                        {
                            Vector3 targetDir = (target.transform.position - transform.position).normalized;
                            Scp096Transform.Translate(targetDir * speed * Time.deltaTime);
                        }

                        if (disl > disr)
                        {
                            if (DistanceToPlayer > 12)
                            {
                                Vector3 targetrDir = (targetr.transform.position - transform.position).normalized;
                                Scp096Transform.Translate(targetrDir * speed * Time.deltaTime);
                            }

                            transform.rotation = Quaternion.Euler(0f, 180, 0f);

                        }

                        if (disl < disr)
                        {

                            if (DistanceToPlayer > 12)
                            {
                                Vector3 targetlDir = (targetl.transform.position - transform.position).normalized;
                                Scp096Transform.Translate(targetlDir * speed * Time.deltaTime);
                            }



                            transform.rotation = Quaternion.Euler(0f, 0f, 0f);

                        }


                        if (DistanceToPlayer <= 2)
                        {
                            // This applies on every frame within 2 units, so each frame of contact
                            // takes 100 hp and replays the glitch and the sound.
                            eff.isGlitch();

                            audio = GetComponent<AudioSource>();
                            audio.PlayOneShot(impact1, 0.7F);

                            stats.hp = stats.hp - 100;
                        }






                    }





                }



            }
            else 
            {
                StaticOverlay.SetActive(false);
                BackgroundObject.SetActive(false);
                ScreamOverlay.SetActive(false);
            }
        }
        else 
        {
            StaticOverlay.SetActive(false);
            BackgroundObject.SetActive(false);
            ScreamOverlay.SetActive(false);
        }
    }


}
