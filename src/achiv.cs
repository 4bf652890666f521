/*
 * Tracks eight achievement slots, indices 0 to 7, keeping their progress and claimed state in
 * PlayerPrefs and showing each on a slider, a localized aim text and three marker objects. Most
 * slots compare progress with TargetProgress and can be claimed once through getPoints, which pays
 * reward into menu.scpPoints and counts the claim in progress[0]. Slot 4 runs on timer, which
 * grows by fixed-step time up to 666, and slot 7 runs on timerP, which counts fixed steps up to
 * 1800; getBonus and getAds cash these in. Start loads the saved values, each claim refreshes the
 * display through setValues, and FixedUpdate keeps both timers and their widgets current.
 */
using UnityEngine;
using UnityEngine.UI;

public class achiv : MonoBehaviour
{

    public MainMenu menu;
    public stats stats;
    /// <summary>
    /// Shared with other scripts; Scp049Controller raises index 6 directly.
    /// </summary>
    public int[] progress;
    public int[] TargetProgress;
    /// <summary>
    /// 0 means unclaimed and 1 means claimed. setValues sets markers only for these two values.
    /// </summary>
    public int[] used;
    public int[] reward;
    public lang lang;
    public Slider[] progressSlider;
    public Text[] AimTexts;
    public GameObject[] NotReadyMarkers;
    public GameObject[] ClaimableMarkers;
    public GameObject[] ClaimedMarkers;
    /// <summary>
    /// Game seconds toward the slot 4 bonus. It counts up to 666 in FixedUpdate and is saved under
    /// "tm1".
    /// </summary>
    public float timer;
    /// <summary>
    /// Fixed steps toward the slot 7 bonus. It counts up to 1800 and is saved under "tm2".
    /// </summary>
    public float timerP;

    public AudioClip impact;
    public AudioClip impact1;

    AudioSource audio;

    /// <summary>
    /// Saves progress and used for every slot and rebuilds the whole panel. It walks indices 0 to
    /// 7, so each array it touches needs at least eight elements.
    /// </summary>
    public void setValues() 
    {
        for (int i = 0; i <= 7; i++)
        {
            if (i == 0) 
            {
                PlayerPrefs.SetInt("prg0", progress[0]);
                PlayerPrefs.SetInt("used0", used[0]);
                // The language comes from the "lng" preference, not from the lang field. A value
                // outside 0 to 7 leaves the previous text unchanged.
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Get all the achievements in the game";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Получить все достижения в игре";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Zdobądź wszystkie osiągnięcia w grze";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Consigue todos los logros en el juego.";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Receba todas as conquistas no jogo";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "Oyundaki tüm başarıları elde edin";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "获得游戏中的所有成就";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Obtenez toutes les réalisations du jeu";
                }
            }
            if (i == 1)
            {
                PlayerPrefs.SetInt("prg1", progress[1]);
                PlayerPrefs.SetInt("used1", used[1]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Load save 5 times";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Загрузите сохранение 5 раз";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Załaduj save 5 razy";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Carga guardar 5 veces";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Salvar carga 5 vezes";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "5 kez yükle";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "加载保存5次";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Charger économiser 5 fois";
                }
            }
            if (i == 2)
            {
                PlayerPrefs.SetInt("prg2", progress[2]);
                PlayerPrefs.SetInt("used2", used[2]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Get out of the world of SCP-106 3 times";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Выбраться из измерения SCP-106 3 раза";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Wyjdź ze świata SCP-106 3 razy";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Salir del mundo de SCP-106 3 veces";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Saia do mundo da SCP-106 3 vezes";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "SCP-106 dünyasından 3 kez çıkın";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "离开SCP-106的世界3次";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Sortez du monde de SCP-106 trois fois";
                }
            }
            if (i == 3)
            {
                PlayerPrefs.SetInt("prg3", progress[3]);
                PlayerPrefs.SetInt("used3", used[3]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Find omni card";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Найти omni-карту";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Znajdź kartę omni";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Encontrar tarjeta omni";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Encontre o cartão omni";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "Omni kart bul";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "找到全方位卡";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Trouver une carte omni";
                }
            }
            if (i == 4)
            {
                PlayerPrefs.SetInt("prg4", progress[4]);
                PlayerPrefs.SetInt("used4", used[4]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Time bonus";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Временной бонус";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Premia czasowa";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Tiempo extra";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Bônus de tempo";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "Zaman bonusu";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "时间奖金";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Bonus de temps";
                }
            }
            if (i == 5)
            {
                PlayerPrefs.SetInt("prg5", progress[5]);
                PlayerPrefs.SetInt("used5", used[5]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Defeat 10 times";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Проиграйте 10 раз";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Pokonaj 10 razy";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Derrota 10 veces";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Derrotar 10 vezes";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "10 kez yenilgi";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "击败10次";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Défaite 10 fois";
                }
            }
            if (i == 6)
            {
                PlayerPrefs.SetInt("prg6", progress[6]);
                PlayerPrefs.SetInt("used6", used[6]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Survive by touching SCP-049";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Выжить при касании SCP-049";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Przetrwaj dotykając SCP-049";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Sobrevive tocando SCP-049";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Sobreviva tocando em SCP-049";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "SCP-049'a dokunarak hayatta kal";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "通过触摸SCP-049生存";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Survivre en touchant SCP-049";
                }
            }
            if (i == 7)
            {
                PlayerPrefs.SetInt("prg7", progress[7]);
                PlayerPrefs.SetInt("used7", used[7]);
                if (PlayerPrefs.GetInt("lng") == 0)
                {
                    AimTexts[i].text = "Bonus for viewing ads";
                }
                else if (PlayerPrefs.GetInt("lng") == 1)
                {
                    AimTexts[i].text = "Бонус за просмотр рекламы";
                }
                else if (PlayerPrefs.GetInt("lng") == 2)
                {
                    AimTexts[i].text = "Premia za oglądanie reklam";
                }
                else if (PlayerPrefs.GetInt("lng") == 3)
                {
                    AimTexts[i].text = "Bono por ver anuncios";
                }
                else if (PlayerPrefs.GetInt("lng") == 4)
                {
                    AimTexts[i].text = "Bônus para visualizar anúncios";
                }
                else if (PlayerPrefs.GetInt("lng") == 5)
                {
                    AimTexts[i].text = "Reklamları görüntülemek için bonus";
                }
                else if (PlayerPrefs.GetInt("lng") == 6)
                {
                    AimTexts[i].text = "观看广告的奖金";
                }
                else if (PlayerPrefs.GetInt("lng") == 7)
                {
                    AimTexts[i].text = "Bonus pour la visualisation des annonces";
                }
            }





            // Slot 4 follows timer: at 666 or more its claimable marker shows, below that its
            // ClaimedMarkers entry shows, and its NotReady marker is left as it is. Slot 7 only
            // sets its slider and leaves all three markers as they are.
            if (i == 4)
            {
                progressSlider[i].value = timer;
                if (timer >= 666) 
                {
                    ClaimableMarkers[i].SetActive(true);
                    ClaimedMarkers[i].SetActive(false);
                }
                else
                {
                    ClaimableMarkers[i].SetActive(false);
                    ClaimedMarkers[i].SetActive(true);
                }
            }
            else if (i == 7)
            {
                progressSlider[i].value = timerP;
            }
            else
            {
                progressSlider[i].value = progress[i];
                // Example: progress 3 against target 3 with used 0 shows claimable, and after
                // getPoints sets used to 1 it shows claimed. Progress 2 against target 3 shows not
                // ready whatever used holds.
                if (progress[i] >= TargetProgress[i])
                {

                    if (used[i] == 0)
                    {
                        NotReadyMarkers[i].SetActive(false);
                        ClaimableMarkers[i].SetActive(true);
                        ClaimedMarkers[i].SetActive(false);
                    }
                    else if (used[i] == 1)
                    {
                        NotReadyMarkers[i].SetActive(false);
                        ClaimableMarkers[i].SetActive(false);
                        ClaimedMarkers[i].SetActive(true);
                    }

                }
                else
                {
                    NotReadyMarkers[i].SetActive(true);
                    ClaimableMarkers[i].SetActive(false);
                    ClaimedMarkers[i].SetActive(false);
                }
            }


        
        }    







    
    }



    /// <summary>
    /// Claims slot num only when its target is met and it is unclaimed; otherwise nothing changes
    /// apart from the refresh. num must be a valid index into progress, TargetProgress, used and
    /// reward.
    /// </summary>
    public void getPoints(int num) 
    {

        if (progress[num] >= TargetProgress[num] && used[num] == 0) 
        {

            used[num] = 1;
            menu.scpPoints += reward[num];
            // Each successful claim adds one to slot 0's progress, and that includes a claim of
            // slot 0 itself.
            progress[0]++;

            audio = GetComponent<AudioSource>();
            audio.PlayOneShot(impact, 0.7F);
        }

        // Runs whether or not the claim succeeded, so the panel and the saved values are redrawn
        // on every call.
        setValues();

    }


    /// <summary>
    /// Pays 1 point once timer has reached 666 and restarts it at 0. The next bonus then needs
    /// another 666 s of fixed-step time, about 11 minutes at normal time scale.
    /// </summary>
    public void getBonus() 
    {
        if (timer >= 666) 
        {
            timer = 0;
            menu.scpPoints++;
            // used[4] is set here, but the slot 4 display reads only timer.
            used[4] = 1;

            audio = GetComponent<AudioSource>();
            audio.PlayOneShot(impact, 0.7F);
        }
        setValues();
    }


    /// <summary>
    /// Pays 1 point once timerP reaches 180 steps (3.6 s at the default 0.02 s fixed step) and
    /// stats.rewardReady is set. Unlike the other claims, setValues runs only when it succeeds.
    /// </summary>
    public void getAds() 
    {
        if (timerP >= 180 && stats.rewardReady)
        {
            // Restarting at 0 means the next ad bonus needs another 180 steps.
            timerP = 0;
            menu.scpPoints++;
            
            stats.toReward = 10;

            audio = GetComponent<AudioSource>();
            audio.PlayOneShot(impact, 0.7F);

            setValues();
        }
    }


    /// <summary>
    /// Sets stats.toReward to 0 and plays the second clip; it pays no points.
    /// </summary>
    public void tryLoad()
    {
        stats.toReward = 0;

        audio = GetComponent<AudioSource>();
        audio.PlayOneShot(impact1, 0.7F);
    }


    /// <summary>
    /// Loads progress and used for slots 0, 1, 2, 3, 5 and 6. Slots 4 and 7 take their state from
    /// the saved timers instead, and missing keys read as 0.
    /// </summary>
    void Start()
    {



        progress[0] = PlayerPrefs.GetInt("prg0");
        used[0] = PlayerPrefs.GetInt("used0");

        progress[1] = PlayerPrefs.GetInt("prg1");
        used[1] = PlayerPrefs.GetInt("used1");

        progress[2] = PlayerPrefs.GetInt("prg2");
        used[2] = PlayerPrefs.GetInt("used2");

        progress[3] = PlayerPrefs.GetInt("prg3");
        used[3] = PlayerPrefs.GetInt("used3");







        progress[5] = PlayerPrefs.GetInt("prg5");
        used[5] = PlayerPrefs.GetInt("used5");

        progress[6] = PlayerPrefs.GetInt("prg6");
        used[6] = PlayerPrefs.GetInt("used6");

        timer = PlayerPrefs.GetFloat("tm1");

        // A stored 1801 is read back as 1799. Any other value is used as it is, including a
        // missing key, which reads as 0.
        if (PlayerPrefs.GetFloat("tm2") == 1801)
        {
            timerP = 1799;
        }
        else
        {
            timerP = PlayerPrefs.GetFloat("tm2");
        }

        setValues();
    }

    void FixedUpdate()
    {
        // timer rises by the fixed step on each call until it reaches 666 and then stays; it can
        // pass 666 by at most one step.
        if (timer < 666) 
        {
            timer += Time.deltaTime;
        }

        // Both timers are saved on every fixed step, so time spent waiting carries over to the
        // next session.
        PlayerPrefs.SetFloat("tm1", timer);

        if (timerP < 1800)
        {
            // timerP counts steps rather than seconds, so its pace follows the fixed timestep
            // setting.
            timerP++;
        }
        
        PlayerPrefs.SetFloat("tm2", timerP);

        // Repeats the slot 4 and slot 7 display from setValues on every step, so the timers move
        // on screen without a full refresh.
        progressSlider[4].value = timer;

        if (timer >= 666)
        {
            ClaimableMarkers[4].SetActive(true);
            ClaimedMarkers[4].SetActive(false);
        }
        else
        {
            ClaimableMarkers[4].SetActive(false);
            ClaimedMarkers[4].SetActive(true);
        }

        progressSlider[7].value = timerP;

    }
}
