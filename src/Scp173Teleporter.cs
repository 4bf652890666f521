/*
 * Drives a creature whose place is set each frame by teleporting its transform to scene objects
 * looked up by name. jailed picks its mode. With jailed at 0 and stats.isPd at 0, it has two
 * behaviours. While SquadForce is active it runs a three-step scripted sequence keyed by dtyp.
 * Otherwise it hunts: after a Complexity-dependent number of idle frames it appears at pos5 or
 * pos6, then jumps closer or strikes on blink frames, costing rp or hp. Each placement shows
 * exactly one of the Right, Left, Straight and Jail objects. jailed and dtyp are mirrored in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scp173Teleporter : MonoBehaviour {

    public stats stats;
    public blinck Blinker;
    /// <summary>
    /// True while the creature is placed near the player and hunting; false while it waits at
    /// stypos.
    /// </summary>
    public bool isat;
    /// <summary>
    /// Master switch; when false, Update only resets toat.
    /// </summary>
    public bool isAct;
    public EffScreen ScreenEffects;
    public bool isGlow;

    public MainMenu menu;

    public GameObject d1live;
    public GameObject Door1Dead;
    public GameObject d2live;
    public GameObject Door2Dead;

    /// <summary>
    /// Frame counter used by sequence steps 1 and 2; step 1 zeroes it when it advances.
    /// </summary>
    public int time;

    /// <summary>
    /// Sequence step: 0 waits for the player to come within 90.1 units, 1 counts 70 frames, 2
    /// counts 60 frames and then ends the squad phase.
    /// </summary>
    public int dtyp = 0;

    public Transform PlayerTransform;
    public Transform SpawnPoint1;
    public Transform SpawnPoint2;
    public Transform SpawnPoint3;
    public Transform SpawnPoint4;

    /// <summary>
    /// These distances are fields, so a value from an earlier frame is still used when the branch
    /// that refreshes it does not run this frame.
    /// </summary>
    public float plydis;
    public float pos1dis;
    public float pos2dis;
    public float pos3dis;
    public float pos4dis;

    /// <summary>
    /// Idle frames counted while isat is false, compared with 1000, 600 or 500 for Complexity 1, 2
    /// or 3.
    /// </summary>
    public int toat;
    public int RandomChoice;
    /// <summary>
    /// Only read here; every jump and strike below requires it to be false.
    /// </summary>
    public bool isDoors;
    public bool isDoorsY;


    public GameObject RightObject;
    public GameObject LeftObject;
    public GameObject StraightObject;
    public GameObject JailObject;

    /// <summary>
    /// 0 runs the behaviour, 1 and 2 pin the creature at j173 or 173j2, and other values do
    /// nothing.
    /// </summary>
    public int jailed;

    public Scp079Dialogue Scp079Link;

    public MtfSquad SquadForce;

    public tptrigg tptrigg1;
    public tptrigg tptrigg2;

    public AudioClip impact;
    public AudioClip impact1;
    public AudioClip impact2;
    public AudioClip impact3;
    public AudioClip impact4;

    private AudioSource audio;

    public Yplace DoorPlace;
    public Yplace Y173Place;
    public int LevelLockA;
    public int LevelLockB;

    void Start()
    {
        // Only a stored dtyp of 2 is taken over. Any other stored value leaves the default 0, so
        // the sequence restarts unless step 2 reached its 60-frame mark in an earlier run, which
        // is when 2 is written.
        if (PlayerPrefs.GetInt("dtyp") == 2) { dtyp = PlayerPrefs.GetInt("dtyp"); }
        jailed = PlayerPrefs.GetInt("jld");

    }

    public void Save()
    {
        PlayerPrefs.SetInt("dtypSave", dtyp);
        PlayerPrefs.SetInt("jldSave", jailed);
    }
    /// <summary>
    /// Load does not read dtypSave. It stores the current dtyp under the dtyp key, then sets dtyp
    /// to 2, so after a load the sequence sits at its last step; jailed comes back from jldSave.
    /// </summary>
    public void Load()
    {
        PlayerPrefs.SetInt("dtyp", dtyp);
        jailed = PlayerPrefs.GetInt("jldSave");
        dtyp = 2;
    }
    void Update()
    {

        // Computed before the isAct check, so it stays current even while inactive; isDoorsY is
        // false only when both Yplace objects report the same num.
        if (Y173Place.num == DoorPlace.num) { isDoorsY = false; } else { isDoorsY = true; }

        // jld is written every frame, even while inactive, so Start on the next load sees the
        // latest value.
        PlayerPrefs.SetInt("jld", jailed);
        if (isAct)
        {
            if (jailed == 0)
            {
                // A nonzero isPd is set by Scp1123Chamber (3) or oldman (1); in that case the else
                // branch below keeps the creature at stypos.
                if (this.stats.isPd == 0)
                {
                    // Either trigger sends it back to stypos and ends the hunt. Both flags are
                    // cleared, so one wall touch acts only once.
                    if (tptrigg1.trigg == true)
                    {
                        Debug.Log("triggered");
                        isat = false;
                        transform.position = GameObject.Find("stypos").transform.position;
                        tptrigg1.trigg = false;
                        tptrigg2.trigg = false;
                    }
                    if (tptrigg2.trigg == true)
                    {
                        Debug.Log("triggered");
                        isat = false;
                        transform.position = GameObject.Find("stypos").transform.position;
                        tptrigg1.trigg = false;
                        tptrigg2.trigg = false;
                    }
                    // While Scp079Link.isUse is true, neither the sequence nor the hunt runs, and
                    // the creature stays wherever it was.
                    if (Scp079Link.isUse == false)
                    {
                        if (SquadForce.isAct == true)
                        {
                            // Repeats this placement every frame until the player is within 90.1
                            // units; then the doors switch to their dead objects and dtyp advances
                            // with no frame count.
                            if (dtyp == 0)
                            {
                                transform.position = GameObject.Find("s173pos").transform.position;
                                RightObject.SetActive(false);
                                LeftObject.SetActive(false);
                                StraightObject.SetActive(true);
                                JailObject.SetActive(false);
                                d1live.SetActive(true);
                                d2live.SetActive(true);
                                Door1Dead.SetActive(false);
                                Door2Dead.SetActive(false);
                                plydis = Vector3.Distance(PlayerTransform.position, transform.position);
                                if (plydis <= 90.1)
                                {
                                    Blinker.todo = 0;
                                    dtyp = 1;
                                    d1live.SetActive(false);
                                    d2live.SetActive(false);
                                    Door1Dead.SetActive(true);
                                    Door2Dead.SetActive(true);

                                    audio = GetComponent<AudioSource>();

                                    audio.PlayOneShot(impact1, 0.7f);
                                    audio.PlayOneShot(impact4, 0.7f);
                                }
                            }
                            else if (dtyp == 1)
                            {
                                transform.position = GameObject.Find("s173pos").transform.position;
                                RightObject.SetActive(false);
                                LeftObject.SetActive(true);
                                StraightObject.SetActive(false);
                                JailObject.SetActive(false);
                                plydis = Vector3.Distance(PlayerTransform.position, transform.position);
                                // Step 1 leaves once time reaches 70.
                                time += 1;
                                if (time >= 70)
                                {
                                    Blinker.todo = 0;

                                    audio = GetComponent<AudioSource>();

                                    audio.PlayOneShot(impact2, 0.7f);

                                    dtyp = 2;
                                    time = 0;
                                }
                            }
                            else if (dtyp == 2)
                            {
                                // Step 2 turns off menu.GenAt and sets menu.isStarted on every
                                // frame it runs, not only once.
                                this.menu.GenAt.SetActive(false);
                                this.menu.isStarted = 1;
                                transform.position = GameObject.Find("s173pos2").transform.position;
                                RightObject.SetActive(true);
                                LeftObject.SetActive(false);
                                StraightObject.SetActive(false);
                                JailObject.SetActive(false);
                                plydis = Vector3.Distance(PlayerTransform.position, transform.position);
                                // Step 2 counts its own 60 frames from 0.
                                time += 1;
                                if (time >= 60)
                                {
                                    // Saving 2 here is what lets Start resume at this step on a
                                    // later load.
                                    PlayerPrefs.SetInt("dtyp", dtyp);
                                    Blinker.todo = 0;

                                    audio = GetComponent<AudioSource>();

                                    audio.PlayOneShot(impact1, 0.7f);

                                    // Clearing SquadForce.isAct sends the next frame into the hunt
                                    // branch, so this block runs once even though time is not
                                    // reset.
                                    SquadForce.isAct = false;
                                    this.menu.sac = 1;

                                }
                            }
                        }
                        else
                        {
                            // Outside the squad phase, both doors always show their dead objects.
                            d1live.SetActive(false);
                            d2live.SetActive(false);
                            Door1Dead.SetActive(true);
                            Door2Dead.SetActive(true);
                            // Which spawn distances get refreshed depends on plydis: above 4
                            // refreshes pos1/pos4, below 4 refreshes pos2/pos3, and exactly 4
                            // refreshes neither. The pair not refreshed keeps older values.
                            if (isat == true)
                            {
                                plydis = Vector3.Distance(PlayerTransform.position, transform.position);
                                if (plydis > 4)
                                {
                                    pos1dis = Vector3.Distance(SpawnPoint1.position, transform.position);
                                    pos4dis = Vector3.Distance(SpawnPoint4.position, transform.position);
                                    
                                }
                                if (plydis < 4)
                                {
                                    pos2dis = Vector3.Distance(SpawnPoint2.position, transform.position);
                                    pos3dis = Vector3.Distance(SpawnPoint3.position, transform.position);
                                }
                            }
                            // plydis is tested even when isat is false. At 25 units or more the
                            // hunt ends before any blink is handled this frame.
                            if (plydis >= 25)
                            {
                                isat = false;
                                transform.position = GameObject.Find("stypos").transform.position;
                            }

                            if (isat == true)
                            {
                                // Jumps happen only while Blinker.isblin is true. The checks
                                // repeat every frame until isblin is cleared, which happens only
                                // once Blinker.isbl is false.
                                if (Blinker.isblin == true)
                                {
                                    // In the 6 to 9 unit band it jumps to whichever of pos1 or
                                    // pos4 was nearer, for 70 rp. Example: pos1dis 3, pos4dis 5,
                                    // plydis 7 picks pos1; equal distances pick neither.
                                    if (pos1dis < pos4dis && plydis <= 9 && plydis >= 6 && isDoors == false && isDoorsY == false)
                                    {
                                        transform.position = GameObject.Find("pos1").transform.position;
                                        RightObject.SetActive(true);
                                        LeftObject.SetActive(false);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                        this.stats.rp -= 70;
                                        ScreenEffects.isRas();

                                        audio = GetComponent<AudioSource>();

                                        audio.PlayOneShot(impact3, 0.7f);
                                    }
                                    if (pos4dis < pos1dis && plydis <= 9 && plydis >= 6 && isDoors == false && isDoorsY == false)
                                    {
                                        transform.position = GameObject.Find("pos4").transform.position;
                                        RightObject.SetActive(false);
                                        LeftObject.SetActive(true);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                        this.stats.rp -= 70;
                                        ScreenEffects.isRas();

                                        audio = GetComponent<AudioSource>();

                                        audio.PlayOneShot(impact3, 0.7f);
                                    }
                                    // At 9 units or more it jumps to the nearer of pos2 or pos3
                                    // for 50 rp. At exactly 9, both this rule and the 6 to 9 rule
                                    // can fire in the same frame.
                                    if (pos2dis < pos3dis && plydis >= 9 && isDoors == false && isDoorsY == false)
                                    {
                                        audio = GetComponent<AudioSource>();

                                        audio.PlayOneShot(impact, 0.7f);

                                        transform.position = GameObject.Find("pos2").transform.position;
                                        RightObject.SetActive(true);
                                        LeftObject.SetActive(false);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                        this.stats.rp -= 50;
                                    }
                                    if (pos3dis < pos2dis && plydis >= 9 && isDoors == false && isDoorsY == false)
                                    {
                                        audio = GetComponent<AudioSource>();

                                        audio.PlayOneShot(impact, 0.7f);
                                        transform.position = GameObject.Find("pos3").transform.position;
                                        RightObject.SetActive(false);
                                        LeftObject.SetActive(true);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                        this.stats.rp -= 50;
                                    }

                                    // Within 6 units it strikes for 100 hp. At exactly 6, this and
                                    // the 6 to 9 jump both apply. plydis is not recomputed after a
                                    // jump, so every test this frame uses the distance from before
                                    // any move.
                                    if (plydis <= 6 && isDoors == false && isDoorsY == false)
                                    {
                                        audio = GetComponent<AudioSource>();

                                        audio.PlayOneShot(impact1, 0.7f);
                                        this.stats.hp -= 100;
                                        ScreenEffects.isGlitch();
                                        ScreenEffects.isPain();
                                    }
                                    if (Blinker.isbl == false)
                                    {
                                        Blinker.isblin = false;
                                    }
                                }

                            }
                            else
                            {
                                // Clears a pending blink while waiting, so isblin is not left set
                                // while the creature sits at stypos.
                                if (Blinker.isblin == true && Blinker.isbl == false)
                                {
                                    Blinker.isblin = false;
                                }
                                // A Complexity value outside 1 to 3 never reaches a threshold, so
                                // the creature never appears in that case.
                                toat = toat + 1;
                                transform.position = GameObject.Find("stypos").transform.position;
                                if (PlayerPrefs.GetInt("Complexity") == 1 && toat >= 1000)
                                {
                                    // Integer Random.Range excludes the upper bound, so
                                    // RandomChoice is 1 (pos6 with RightObject shown) or 2 (pos5
                                    // with LeftObject shown).
                                    RandomChoice = Random.Range(1, 3);
                                    toat = 0;
                                    if (RandomChoice == 1)
                                    {
                                        transform.position = GameObject.Find("pos6").transform.position;
                                        RightObject.SetActive(true);
                                        LeftObject.SetActive(false);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                    }
                                    if (RandomChoice == 2)
                                    {
                                        transform.position = GameObject.Find("pos5").transform.position;
                                        RightObject.SetActive(false);
                                        LeftObject.SetActive(true);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                    }

                                    // isat is set without a distance check. On the next frame
                                    // plydis is measured, and 25 units or more sends it straight
                                    // back to stypos.
                                    isat = true;
                                }
                                if (PlayerPrefs.GetInt("Complexity") == 2 && toat >= 600)
                                {
                                    RandomChoice = Random.Range(1, 3);
                                    toat = 0;
                                    if (RandomChoice == 1)
                                    {
                                        transform.position = GameObject.Find("pos6").transform.position;
                                        RightObject.SetActive(true);
                                        LeftObject.SetActive(false);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                    }
                                    if (RandomChoice == 2)
                                    {
                                        transform.position = GameObject.Find("pos5").transform.position;
                                        RightObject.SetActive(false);
                                        LeftObject.SetActive(true);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                    }

                                    isat = true;
                                }
                                if (PlayerPrefs.GetInt("Complexity") == 3 && toat >= 500)
                                {
                                    RandomChoice = Random.Range(1, 3);
                                    toat = 0;
                                    if (RandomChoice == 1)
                                    {
                                        transform.position = GameObject.Find("pos6").transform.position;
                                        RightObject.SetActive(true);
                                        LeftObject.SetActive(false);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                    }
                                    if (RandomChoice == 2)
                                    {
                                        transform.position = GameObject.Find("pos5").transform.position;
                                        RightObject.SetActive(false);
                                        LeftObject.SetActive(true);
                                        StraightObject.SetActive(false);
                                        JailObject.SetActive(false);
                                    }

                                    isat = true;
                                }


                            }
                        }
                    }
                }
                else
                {
                    // While the player is in an isPd state, the creature waits at stypos and toat
                    // keeps its count.
                    isat = false;
                    transform.position = GameObject.Find("stypos").transform.position;
                    
                }
            }
            else if (jailed == 1)
            {
                // Pinned state: repositioned every frame with only JailObject shown; the isPd and
                // trigger checks do not run.
                transform.position = GameObject.Find("j173").transform.position;
                RightObject.SetActive(false);
                LeftObject.SetActive(false);
                StraightObject.SetActive(false);
                JailObject.SetActive(true);
            }
            else if (jailed == 2)
            {
                transform.position = GameObject.Find("173j2").transform.position;
                RightObject.SetActive(false);
                LeftObject.SetActive(false);
                StraightObject.SetActive(false);
                JailObject.SetActive(true);
            }
        }
        else
        {
            // While inactive, only the idle count resets; position, isat and dtyp stay as they
            // were.
            toat = 0;
        }
    }
}
