/*
 * Moves the player to a location marked by Pd3Position once, and brings them back to expd3pos on
 * request. TryEnter checks isUsed. On first use it costs 20 rp, plays effects and sounds, sets
 * stats.isPd to 3, and moves the player, the camera and this object. Later calls only show a
 * refusal thought. Retreat costs 40 rp, clears isPd and moves everything to expd3pos. The use flag
 * is kept in PlayerPrefs under one key for the current run, and Save and Load copy it to and from
 * a second key.
 */
using UnityEngine;

public class Scp1123Chamber : MonoBehaviour
{

    public Transform Pd3Position;
    public Transform PlayerTransform;
    /// <summary>
    /// 0 means the chamber can still be entered; any other value makes TryEnter refuse.
    /// </summary>
    public int isUsed;

    public Transform expd3pos;

    public blinck Blinker;

    public ThoughtPanel mind;

    public Transform CameraTransform;
    public EffScreen ScreenEffects;
    public stats stats;

    public AudioClip enter;
    public AudioClip enter1;
    public AudioClip exit;

    private AudioSource audio;

    void Start()
    {
        // A missing key reads as 0, so a fresh game starts with the chamber usable.
        isUsed = PlayerPrefs.GetInt("isUsed1123");
    }

    public void Save()
    {
        PlayerPrefs.SetInt("isUsed1123save", isUsed);
    }
    public void Load()
    {
        isUsed = PlayerPrefs.GetInt("isUsed1123save");
    }

    public void TryEnter()
    {

        if (isUsed == 0)
        {

            isUsed = 1;
            this.stats.rp -= 20;
            ScreenEffects.isGlitch();
            ScreenEffects.isRas();
            Blinker.todo = 0;
            audio = GetComponent<AudioSource>();

            audio.PlayOneShot(enter, 0.7f);
            audio.PlayOneShot(enter1, 1f);

            this.stats.isPd = 3;
            PlayerTransform.position = Pd3Position.position;
            CameraTransform.position = Pd3Position.position;

            // x and y follow Pd3Position while z is pinned to -94, and the same vector is given to
            // both this object and the camera so they end on one point.
            Vector3 cameraPosition = new Vector3(CameraTransform.position.x, CameraTransform.position.y, -94);

            transform.position = cameraPosition;
            CameraTransform.position = cameraPosition;

            // The flag is written immediately, not only in Save, so Start on a later load reads 1
            // and keeps refusing.
            PlayerPrefs.SetInt("isUsed1123", isUsed);
        }
        else
        {
            // isAct on the panel is set first. Each lng value from 0 to 7 picks its own line of
            // text, and any other value leaves the panel's previous text shown.
            this.mind.isAct = true;
            if(PlayerPrefs.GetInt("lng") == 0)
            {
                this.mind.mindText.text = "I will not do it!";
            }
            else if (PlayerPrefs.GetInt("lng") == 1)
            {
                this.mind.mindText.text = "Я не буду это делать!";
            }
            else if (PlayerPrefs.GetInt("lng") == 2)
            {
                this.mind.mindText.text = "Nie zrobię tego!";
            }
            else if (PlayerPrefs.GetInt("lng") == 3)
            {
                this.mind.mindText.text = "¡No lo haré!";
            }
            else if (PlayerPrefs.GetInt("lng") == 4)
            {
                this.mind.mindText.text = "Eu não farei isso!";
            }
            else if (PlayerPrefs.GetInt("lng") == 5)
            {
                this.mind.mindText.text = "Yapmayacağım!";
            }
            else if (PlayerPrefs.GetInt("lng") == 6)
            {
                this.mind.mindText.text = "我不会这样做";
            }
            else if (PlayerPrefs.GetInt("lng") == 7)
            {
                this.mind.mindText.text = "Je ne vais pas le faire!";
            }


        }
    }

    /// <summary>
    /// Retreat neither checks nor changes isUsed, so it runs whenever called and costs 40 rp each
    /// time.
    /// </summary>
    public void Retreat()
    {
        this.stats.rp -= 40;
        ScreenEffects.isGlitch();
        ScreenEffects.isPain();
        Blinker.todo = 0;
        audio = GetComponent<AudioSource>();

        audio.PlayOneShot(exit, 0.7f);
        PlayerTransform.position = expd3pos.position;
        CameraTransform.position = expd3pos.position;
        this.stats.isPd = 0;

        // Same z pinning as in TryEnter, using expd3pos for x and y.
        Vector3 cameraPosition = new Vector3(CameraTransform.position.x, CameraTransform.position.y, -94);

        transform.position = cameraPosition;
        CameraTransform.position = cameraPosition;


    }
}
