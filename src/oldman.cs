/*
 * Controls a creature that waits at stypos and surfaces at 106posL or 106posR after a long frame
 * count. It then walks toward target, and on contact sends the player to PocketDimensionPoint with
 * stats.isPd set to 1. isActive separates the waiting and surfaced phases, and TeleportTimer times
 * both; the surfaced limit depends on Complexity. While MtfForce.isAct or Scp079Link.isUse holds,
 * the timer is zeroed and isActive cleared without moving it. Copies of trail are dropped under
 * trail106 after surfacing and on leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class oldman : MonoBehaviour {
    
    public GameObject left;
    public GameObject right;

    public GameObject target;

    public float NtfDistance;
    public float PlayerDistance;
    public float disl;
    public float disr;

    public Transform NtfTransform;
    public Transform PlayerTransform;
    public Transform plyl;
    public Transform plyr;
    public Transform PlayerPoint;
    public Transform PocketDimensionPoint;
    public GameObject trail;
    public Transform trail106;
    public int trailed;
    public GameObject CameraObject;
    public bool isTrail;

    /// <summary>
    /// Stays 0 until Update sets it from Complexity; a Complexity outside 1 to 3 keeps the last
    /// value.
    /// </summary>
    private float speed = 0f;

    /// <summary>
    /// Counts waiting frames toward 3900 while inactive, and surfaced frames toward 900, 1000 or
    /// 1200 by Complexity.
    /// </summary>
    public int TeleportTimer;
    public bool isActive;
    public stats stats;
    public EffScreen Effects;
    public anim106 anim;
    public MtfSquad MtfForce;

    public bool isAct;

    /// <summary>
    /// 1 picks 106posL; any other value, including the starting 0, picks 106posR.
    /// </summary>
    public int rnd = 0;

    public Scp079Dialogue Scp079Link;

    public AudioClip impact;
    public AudioClip impactL;

    public AudioClip entr;

    private AudioSource audio;

    void Start()
    {
       
        // Starts in the true106 state, the same one used while waiting; false106 is used on
        // surfacing.
        anim.true106();
    }

    void Update()
    {
        if (isAct)
        {
            // Either blocker zeroes the timer every frame, so the full 3900-frame wait restarts
            // after the blocker ends.
            if (MtfForce.isAct)
            {
                TeleportTimer = 0;
                isActive = false;
            }
            else if (Scp079Link.isUse)
            {
                TeleportTimer = 0;
                isActive = false;
            }
            else
            {
                // Distances are refreshed only while surfaced. disl and disr keep their last
                // values while waiting, yet still choose left or right below.
                if (isActive)
                {
                    if (isTrail)
                    {
                        isTrail = false;
                    }
                    PlayerDistance = Vector3.Distance(PlayerTransform.position, transform.position);
                    NtfDistance = Vector3.Distance(NtfTransform.position, transform.position);
                    disl = Vector3.Distance(plyl.position, transform.position);
                    disr = Vector3.Distance(plyr.position, transform.position);
                }
                if (!isActive)
                {
                    anim.true106();
                    if (this.stats.isPd == 0)
                    {

                        // isTrail marks a pending return. The timeouts below clear isActive
                        // without moving the creature, and this moves it to stypos on the next
                        // waiting frame.
                        if (isTrail)
                        {
                            transform.position = GameObject.Find("stypos").transform.position;
                            isTrail = false;
                        }
                        // One step per frame: the count climbs to 3901, and the frame after that
                        // it surfaces.
                        if (TeleportTimer <= 3900)
                        {
                            TeleportTimer += 1;
                        }
                        else if (TeleportTimer >= 3900)
                        {
                            TeleportTimer = 0;
                            isActive = true;
                            if (rnd == 1)
                            {
                                transform.position = GameObject.Find("106posL").transform.position;
                            }
                            else
                            {
                                transform.position = GameObject.Find("106posR").transform.position;
                            }
                            isTrail = true;
                            Effects.isRas();
                            audio = GetComponent<AudioSource>();

                            audio.PlayOneShot(impact, 0.7f);
                            audio.PlayOneShot(impactL, 0.7f);

                            anim.false106();
                        }
                        // rnd is drawn when the count reaches 3890; Random.Range(1, 3) returns 1
                        // or 2.
                        if(TeleportTimer == 3900 - 10)
                        {
                            rnd = Random.Range(1, 3);
                        }
                    }
                }
                // Runs in both phases. speed is set every frame to 1.5, 1.8 or 1.9 for Complexity
                // 1, 2 or 3.
                if (disl < disr)
                {
                    if (PlayerPrefs.GetInt("Complexity") == 1) speed = 1.5f;
                    if (PlayerPrefs.GetInt("Complexity") == 2) speed = 1.8f;
                    if (PlayerPrefs.GetInt("Complexity") == 3) speed = 1.9f;
                    left.SetActive(false);
                    right.SetActive(true);
                }
                else
                {
                    if (PlayerPrefs.GetInt("Complexity") == 1) speed = 1.5f;
                    if (PlayerPrefs.GetInt("Complexity") == 2) speed = 1.8f;
                    if (PlayerPrefs.GetInt("Complexity") == 3) speed = 1.9f;
                    left.SetActive(true);
                    right.SetActive(false);
                }
                if (isActive)
                {
                    // If isPd becomes nonzero while surfaced, it returns to stypos and drops a
                    // trail without damage. The checks below still run this frame, using the
                    // PlayerDistance measured earlier.
                    if (this.stats.isPd > 0)
                    {
                        TeleportTimer = 0;
                        isActive = false;
                        isTrail = true;
                        Instantiate(trail, transform.position, transform.rotation, trail106);
                        transform.position = GameObject.Find("stypos").transform.position;
                        trailed = 0;
                        audio = GetComponent<AudioSource>();

                        audio.PlayOneShot(impact, 0.7f);

                        anim.true106();
                        transform.position = GameObject.Find("stypos").transform.position;
                    }
                    // At 20 units or more it reappears at 106posL or 106posR and resets trailed,
                    // so the 181-frame delay before it can catch or move starts over.
                    if (PlayerDistance >= 20){
                        trailed = 0;
                        rnd = Random.Range(1, 3);
                        if (rnd == 1)
                        {
                            transform.position = GameObject.Find("106posL").transform.position;
                        }
                        else
                        {
                            transform.position = GameObject.Find("106posR").transform.position;
                        }

                        audio = GetComponent<AudioSource>();

                        audio.PlayOneShot(impact, 0.7f);
                        audio.PlayOneShot(impactL, 0.7f);

                        anim.false106();
                        
                    }
                    // trailed reaches 1 one frame after each reset to 0, so one copy is dropped at
                    // the new spot.
                    if (trailed == 1) 
                    {
                        Instantiate(trail, transform.position, transform.rotation, trail106);
                    }
                    // For the first 181 counted frames it only counts; after that it can catch the
                    // player, time out and move.
                    if (trailed <= 180) { trailed += 1; }else if(trailed > 180){
                        // A catch within 1 unit costs 35 hp and 20 rp and moves the player and
                        // camera. TeleportTimer is not reset here, so the next wait resumes from
                        // its current value instead of 0.
                        if(PlayerDistance <= 1)
                        {
                            Effects.isGlitch();
                            this.stats.hp -= 35;
                            this.stats.rp -= 20;
                            Effects.isPain();
                            trailed = 0;
                            PlayerPoint.position = PocketDimensionPoint.position;
                            CameraObject.transform.position = GameObject.Find("camera3").transform.position;
                            this.stats.isPd = 1;
                            isActive = false;

                            transform.position = GameObject.Find("stypos").transform.position;

                            audio = GetComponent<AudioSource>();

                            audio.PlayOneShot(entr, 0.7f);
                            audio.PlayOneShot(impactL, 0.7f);

                            anim.true106();
                        }
                        // Surfaced lifetime is counted only after the delay. Example with
                        // Complexity 1: true106 at 890, and on reaching 900 it clears isActive and
                        // drops a trail; the waiting branch moves it to stypos next frame.
                        if (PlayerPrefs.GetInt("Complexity") == 1)
                        {
                           
                            if (TeleportTimer <= 900)
                            {
                                TeleportTimer = TeleportTimer + 1;
                            }
                            if(TeleportTimer == 900 - 10)
                            {
                                anim.true106();
                            }
                            if (TeleportTimer >= 900)
                            {
                                TeleportTimer = 0;
                                
                                isActive = false;
                                isTrail = true;
                                Instantiate(trail, transform.position, transform.rotation, trail106);
                                trailed = 0;

                                audio = GetComponent<AudioSource>();

                                audio.PlayOneShot(impact, 0.7f);

                                anim.true106();
                            }
                        }
                        if (PlayerPrefs.GetInt("Complexity") == 2)
                        {
                            if (TeleportTimer <= 1000)
                            {
                                TeleportTimer = TeleportTimer + 1;
                            }
                            if (TeleportTimer == 1000 - 10)
                            {
                                anim.true106();
                            }
                            if (TeleportTimer >= 1000)
                            {
                                TeleportTimer = 0;
                                
                                isActive = false;
                                isTrail = true;
                                Instantiate(trail, transform.position, transform.rotation, trail106);
                                trailed = 0;

                                audio = GetComponent<AudioSource>();

                                audio.PlayOneShot(impact, 0.7f);
                                anim.true106();

                            }
                        }
                        if (PlayerPrefs.GetInt("Complexity") == 3)
                        {
                            if (TeleportTimer <= 1200)
                            {
                                TeleportTimer = TeleportTimer + 1;
                            }
                            if (TeleportTimer == 1200 - 10)
                            {
                                anim.true106();
                            }
                            if (TeleportTimer >= 1200)
                            {
                                TeleportTimer = 0;
                                
                                isActive = false;
                                isTrail = true;
                                Instantiate(trail, transform.position, transform.rotation, trail106);
                                trailed = 0;

                                audio = GetComponent<AudioSource>();

                                audio.PlayOneShot(impact, 0.7f);
                                anim.true106();
                            }
                        }
                        
                        // Moves toward target at speed units per second, recomputing the direction
                        // every frame; there is no movement during the delay.
                        Vector3 dir = (target.transform.position - transform.position).normalized;
                        transform.Translate(dir * speed * Time.deltaTime);
                    }
                }
            }
        }
    }
}
