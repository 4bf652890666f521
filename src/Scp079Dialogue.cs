/*
 * Shows a four-line message sequence in the mind text, one line every 101 frames, once the player
 * first comes within 11 units. MessageStage drives it: Start restores it from the "079typ"
 * preference, turning values below 1 into 1, and Update writes it back every frame. Update
 * advances it from 1 to 5 and plays the impact clip with each line. isDis arms the proximity check
 * and isUse runs the timer, while Save and Load copy the stage to and from a separate "079typSave"
 * key.
 */
using UnityEngine;
using UnityEngine.UI;
public class Scp079Dialogue : MonoBehaviour
{

    public lang lang;
    public Text mind;
    /// <summary>
    /// 0 blanks the text, 1 to 4 pick the next line to show, and 5 means the sequence is finished.
    /// </summary>
    public int MessageStage = 0;
    public bool IsRecorded = false;

    public bool isAct;
    public bool isDis;
    public bool isUse;

    public int time = 0;

    public Transform PlayerTransform;
    public float plydis;
    public AudioClip impact;
    AudioSource audio;



    void Start()
    {
        // A missing key reads as 0, so a first run starts at stage 1.
        if (PlayerPrefs.GetInt("079typ") < 1)
        {
            MessageStage = 1;
        }
        else 
        {
            MessageStage = PlayerPrefs.GetInt("079typ");
        }
            
    }

    public void Save() 
    {
        PlayerPrefs.SetInt("079typSave", MessageStage);
    }

    /// <summary>
    /// If nothing was saved, the key reads as 0; stage 0 blanks the text every frame and no line is
    /// ever shown.
    /// </summary>
    public void Load()
    {
        MessageStage = PlayerPrefs.GetInt("079typSave");
    }


    void Update()
    {
        // This runs every frame, so the stage Start reads next time is whatever was current at
        // exit, whether or not Save was called.
        PlayerPrefs.SetInt("079typ", MessageStage);

        if (isDis)
        {
            // The check fires only once, because reaching 11 units or less turns isDis off and
            // isUse on. At stage 5 it does not arm, so a finished sequence is not replayed.
            if (MessageStage < 5)
            {
                plydis = Vector3.Distance(PlayerTransform.position, transform.position);
                if (plydis <= 11)
                {
                    isUse = true;
                    isDis = false;
                }
            }
        }

        if (MessageStage == 0)
        {

            mind.text = string.Empty;
        }
        else if (MessageStage == 5)
        {
            // At stage 5 the last line stays on screen while isUse is still set, and it clears on
            // the frame after the closing sound.
            if (!isUse)
            {
                mind.text = string.Empty;
            }
            
        }


        if (isUse)
        {
            // time climbs to 101 and stops there, so the branch below runs on the frame it passes
            // 100 and then restarts from 0. Lines therefore appear 101 frames apart, and the gap
            // in seconds depends on the frame rate.
            if(time <= 100) { time++; }
            


            if (time > 100)
            {
                time = 0;

                if (MessageStage == 1)
                {
                    // lang.lng picks one of eight languages, 0 to 7. Any other value leaves the
                    // previous text in place, but the sound still plays and the stage still
                    // advances.
                    if (lang.lng == 0)
                    {
                        mind.text = "Human, I need your help";
                    }
                    else if (lang.lng == 1)
                    {
                        mind.text = "Человек, мне нужна твоя помощь";
                    }
                    else if (lang.lng == 2)
                    {
                        mind.text = "Człowieku, potrzebuję twojej pomocy.";
                    }
                    else if (lang.lng == 3)
                    {
                        mind.text = "Hombre, necesito tu ayuda.";
                    }
                    else if (lang.lng == 4)
                    {
                        mind.text = "Cara, preciso da sua ajuda.";
                    }
                    else if (lang.lng == 5)
                    {
                        mind.text = "Dostum, yardımına ihtiyacım var.";
                    }
                    else if (lang.lng == 6)
                    {
                        mind.text = "人类，我需要你的帮助";
                    }
                    else if (lang.lng == 7)
                    {
                        mind.text = "Homme j'ai besoin de ton aide";
                    }

                    audio = GetComponent<AudioSource>();
                    audio.PlayOneShot(impact, 0.7F);

                    MessageStage++;

                }
                else if (MessageStage == 2)
                {

                    if (lang.lng == 0)
                    {
                        mind.text = "And you need mine!";
                    }
                    else if (lang.lng == 1)
                    {
                        mind.text = "А тебе нужна моя!";
                    }
                    else if (lang.lng == 2)
                    {
                        mind.text = "I potrzebujesz mojej!";
                    }
                    else if (lang.lng == 3)
                    {
                        mind.text = "¡Y tú necesitas la mía!";
                    }
                    else if (lang.lng == 4)
                    {
                        mind.text = "E você precisa do meu!";
                    }
                    else if (lang.lng == 5)
                    {
                        mind.text = "Ve benimkine ihtiyacın var!";
                    }
                    else if (lang.lng == 6)
                    {
                        mind.text = "你需要我的！";
                    }
                    else if (lang.lng == 7)
                    {
                        mind.text = "Et tu as besoin du mien!";
                    }

                    audio = GetComponent<AudioSource>();
                    audio.PlayOneShot(impact, 0.7F);

                    MessageStage++;

                }
                else if (MessageStage == 3)
                {

                    if (lang.lng == 0)
                    {
                        mind.text = "You disabled the remote control of the doors";
                    }
                    else if (lang.lng == 1)
                    {
                        mind.text = "Ты отключил отдаленное управление дверьми";
                    }
                    else if (lang.lng == 2)
                    {
                        mind.text = "Wyłączyłeś zdalne sterowanie drzwiami";
                    }
                    else if (lang.lng == 3)
                    {
                        mind.text = "Usted deshabilitó el control remoto de las puertas";
                    }
                    else if (lang.lng == 4)
                    {
                        mind.text = "Você desativou o controle remoto das portas";
                    }
                    else if (lang.lng == 5)
                    {
                        mind.text = "Kapıların uzaktan kumandasını kapattınız";
                    }
                    else if (lang.lng == 6)
                    {
                        mind.text = "您禁用了门的遥控器";
                    }
                    else if (lang.lng == 7)
                    {
                        mind.text = "Vous avez désactivé le contrôle de porte à distance.";
                    }

                    audio = GetComponent<AudioSource>();
                    audio.PlayOneShot(impact, 0.7F);

                    MessageStage++;

                }
                else if (MessageStage == 4)
                {

                    if (lang.lng == 0)
                    {
                        mind.text = "Turn it back on and I'll open the Gate";
                    }
                    else if (lang.lng == 1)
                    {
                        mind.text = "Включи его обратно и я открою Ворота";
                    }
                    else if (lang.lng == 2)
                    {
                        mind.text = "Włącz go i otworzę Bramę";
                    }
                    else if (lang.lng == 3)
                    {
                        mind.text = "Vuelve a encenderlo y abriré la puerta";
                    }
                    else if (lang.lng == 4)
                    {
                        mind.text = "Volte a ligar e eu vou abrir o Portão";
                    }
                    else if (lang.lng == 5)
                    {
                        mind.text = "Tekrar aç ve kapıyı açacağım";
                    }
                    else if (lang.lng == 6)
                    {
                        mind.text = "把它重新打开然后我会打开门";
                    }
                    else if (lang.lng == 7)
                    {
                        mind.text = "Allumez-le et je vais ouvrir la porte";
                    }

                    audio = GetComponent<AudioSource>();
                    audio.PlayOneShot(impact, 0.7F);

                    // Stage 5 is reached here; its branch below runs after another 101 frames.
                    MessageStage = 5;

                }
                else if (MessageStage == 5)
                {
                    audio = GetComponent<AudioSource>();
                    audio.PlayOneShot(impact, 0.7F);

                    // Clearing isUse stops the timer and, through the stage 5 check above, blanks
                    // the text on the next frame.
                    isUse = false;
                }
            }
        }
    }
}
