/*
 * Drives SCP-079, SCP-1123, the blink, a hazard zone and the achievements by SendMessage on scenes
 * each test builds after SceneTest empties the scene and PlayerPrefs, around a player tagged ply
 * with stats and an EffScreen holding its Animator. Each Update sent is one frame, so the asserts
 * pin exact frame counts and one-time payouts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    GameObject player;
    stats stats;
    EffScreen effects;

    public PlayerTests()
    {
        player = Make("player");
        player.tag = "ply";
        stats = player.AddComponent<stats>();
        effects = Make("effects").AddComponent<EffScreen>();
        effects.gameObject.AddComponent<Animator>();
    }

    [Fact]
    public void Scp079SpeaksItsLinesInTheSetLanguageAndKeepsItsStage()
    {
        // lng must be stored before lang's Start reads it.
        PlayerPrefs.SetInt("lng", 1);
        // SCP-079 sits at the origin; with the player at x 12, two hundred frames leave isUse
        // false.
        player.transform.position = new Vector3(12, 0, 0);
        Scp079Dialogue scp079 = Make("SCP-079").AddComponent<Scp079Dialogue>();
        AudioSource audio = scp079.gameObject.AddComponent<AudioSource>();
        scp079.lang = Make("lang").AddComponent<lang>();
        scp079.mind = Make("mind").AddComponent<Text>();
        scp079.PlayerTransform = player.transform;
        scp079.isDis = true;
        scp079.lang.SendMessage("Start");
        scp079.SendMessage("Start");
        for (int i = 0; i < 200; i++) scp079.SendMessage("Update");
        Assert.False(scp079.isUse);

        // At x 11, 100 frames still show nothing, Text.text starting null, and the 101st shows the
        // first line; the second follows 101 frames later.
        player.transform.position = new Vector3(11, 0, 0);
        for (int i = 0; i < 100; i++) scp079.SendMessage("Update");
        Assert.Null(scp079.mind.text);
        scp079.SendMessage("Update");
        Assert.Equal("Человек, мне нужна твоя помощь", scp079.mind.text);
        for (int i = 0; i < 101; i++) scp079.SendMessage("Update");
        Assert.Equal("А тебе нужна моя!", scp079.mind.text);
        // Save is called between the second and third lines; Load later brings MessageStage back
        // to 3.
        scp079.Save();
        for (int i = 0; i < 202; i++) scp079.SendMessage("Update");
        Assert.Equal("Включи его обратно и я открою Ворота", scp079.mind.text);
        for (int i = 0; i < 102; i++) scp079.SendMessage("Update");
        Assert.Equal(string.Empty, scp079.mind.text);
        Assert.Equal(5, audio.played.Count);
        Assert.Equal(5, PlayerPrefs.GetInt("079typ"));

        // Clearing the stage and rerunning Start reads back 5, the value 079typ holds after five
        // clips played.
        scp079.MessageStage = 0;
        scp079.SendMessage("Start");
        Assert.Equal(5, scp079.MessageStage);
        scp079.Load();
        Assert.Equal(3, scp079.MessageStage);
    }

    [Fact]
    public void Scp1123TakesThePlayerInOnceAndRetreatBringsThemBack()
    {
        PlayerPrefs.SetInt("lng", 1);
        // rp 100 makes the entry's cost of 20 and Retreat's drop to 40 show as exact values.
        stats.rp = 100;
        Scp1123Chamber chamber = Make("SCP-1123").AddComponent<Scp1123Chamber>();
        chamber.gameObject.AddComponent<AudioSource>();
        chamber.stats = stats;
        chamber.ScreenEffects = effects;
        chamber.PlayerTransform = player.transform;
        chamber.CameraTransform = Make("camera").transform;
        chamber.Pd3Position = Make("pd3").transform;
        chamber.Pd3Position.position = new Vector3(40, 50, -10);
        chamber.expd3pos = Make("expd3", 1, 2).transform;
        chamber.Blinker = Make("blink").AddComponent<blinck>();
        chamber.mind = Make("thought panel").AddComponent<ThoughtPanel>();
        chamber.mind.mindText = Make("thought").AddComponent<Text>();
        chamber.SendMessage("Start");

        // Entry moves the player to pd3 at (40,50,-10) and the camera to z -94 there, and sets
        // isPd 3 and the isUsed1123 pref.
        chamber.TryEnter();
        Assert.Equal(new Vector3(40, 50, -10), player.transform.position);
        Assert.Equal(new Vector3(40, 50, -94), chamber.CameraTransform.position);
        Assert.Equal(80, stats.rp);
        Assert.Equal(3, stats.isPd);
        Assert.Equal(1, PlayerPrefs.GetInt("isUsed1123"));
        chamber.Blinker.SendMessage("Update");
        Assert.True(chamber.Blinker.isbl);

        // After Start reruns, a second TryEnter refuses: the player stays, rp stays 80 and only
        // the thought text is set.
        chamber.SendMessage("Start");
        player.transform.position = new Vector3(0, 0, 0);
        chamber.TryEnter();
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        Assert.Equal(80, stats.rp);
        Assert.Equal("Я не буду это делать!", chamber.mind.mindText.text);
        // From time 0 this Update shows the text; the loop reaches time 200 on its 199th pass,
        // clearing isAct, and its last pass hides the text.
        chamber.mind.SendMessage("Update");
        Assert.True(chamber.mind.mindText.gameObject.activeSelf);
        for (int i = 0; i < 200; i++) chamber.mind.SendMessage("Update");
        Assert.False(chamber.mind.isAct);
        Assert.False(chamber.mind.mindText.gameObject.activeSelf);

        // Retreat takes rp from 80 to 40, clears isPd and puts the player at expd3, made at (1,2).
        chamber.Retreat();
        Assert.Equal(40, stats.rp);
        Assert.Equal(0, stats.isPd);
        Assert.Equal(new Vector3(1, 2, 0), player.transform.position);
    }

    [Fact]
    public void BlinkShutsTheEyesForTenFramesThenWaits300()
    {
        blinck blinker = Make("blink").AddComponent<blinck>();
        for (int i = 0; i < 300; i++) blinker.SendMessage("Update");
        Assert.False(blinker.isbl);
        blinker.SendMessage("Update");
        Assert.True(blinker.isbl);
        Assert.True(blinker.isblin);
        for (int i = 0; i < 8; i++) blinker.SendMessage("Update");
        Assert.True(blinker.isbl);
        blinker.SendMessage("Update");
        Assert.False(blinker.isbl);
        Assert.True(blinker.isblin);
        Assert.Equal(300, blinker.todo);
    }

    [Fact]
    public void HazardZoneHurtsWithNightVisionOnAndRestartsOnLeaving()
    {
        stats.hp = 100;
        stats.rp = 200;
        govenAi zone = Make("zone").AddComponent<govenAi>();
        zone.gameObject.AddComponent<AudioSource>();
        zone.stats = stats;
        zone.ScreenEffects = effects;
        zone.lib = player.AddComponent<Inventory>();
        zone.lib.item3 = 5;
        zone.Vision = Make("night vision").AddComponent<NightVision>();
        zone.Vision.isAct = true;
        Collider2D body = player.AddComponent<Collider2D>();

        // Thirty-nine frames inside, a step out and 39 more do no harm, so leaving restarts the
        // count; the 40th frame of the new stay takes 45 hp and 100 rp.
        zone.SendMessage("OnTriggerEnter2D", body);
        for (int i = 0; i < 39; i++) zone.SendMessage("Update");
        zone.SendMessage("OnTriggerExit2D", body);
        zone.SendMessage("Update");
        zone.SendMessage("OnTriggerEnter2D", body);
        for (int i = 0; i < 39; i++) zone.SendMessage("Update");
        Assert.Equal(100, stats.hp);
        zone.SendMessage("Update");
        Assert.Equal(55, stats.hp);
        Assert.Equal(100, stats.rp);

        // With NightVision off, 80 frames inside leave hp at 55.
        zone.Vision.isAct = false;
        for (int i = 0; i < 80; i++) zone.SendMessage("Update");
        Assert.Equal(55, stats.hp);
    }

    [Fact]
    public void AchievementsPayEachRewardOnceAndTheBonusesOnlyWhenDue()
    {
        // Start reads these prefs: slot 6 then shows claimable, slot 5 claimed, and the aim texts
        // use language 2.
        PlayerPrefs.SetInt("lng", 2);
        PlayerPrefs.SetInt("prg6", 1);
        PlayerPrefs.SetInt("prg5", 1);
        PlayerPrefs.SetInt("used5", 1);
        achiv achiv = Make("achievements").AddComponent<achiv>();
        achiv.gameObject.AddComponent<AudioSource>();
        achiv.menu = achiv.gameObject.AddComponent<MainMenu>();
        achiv.stats = stats;
        achiv.progress = new int[8];
        achiv.used = new int[8];
        // All targets are 1, so slots 5 and 6, the two with stored progress 1, are the ready ones.
        achiv.TargetProgress = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
        achiv.reward = new int[] { 0, 0, 0, 3, 0, 4, 5, 0 };
        achiv.progressSlider = new Slider[8];
        achiv.AimTexts = new Text[8];
        achiv.NotReadyMarkers = new GameObject[8];
        achiv.ClaimableMarkers = new GameObject[8];
        achiv.ClaimedMarkers = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            achiv.progressSlider[i] = Make("slider").AddComponent<Slider>();
            achiv.AimTexts[i] = Make("aim").AddComponent<Text>();
            achiv.NotReadyMarkers[i] = Make("not ready");
            achiv.ClaimableMarkers[i] = Make("claimable");
            achiv.ClaimedMarkers[i] = Make("claimed");
        }
        achiv.SendMessage("Start");
        Assert.Equal("Przetrwaj dotykając SCP-049", achiv.AimTexts[6].text);
        Assert.True(achiv.ClaimableMarkers[6].activeSelf);
        Assert.True(achiv.ClaimedMarkers[5].activeSelf);

        // Only the first claim pays, 5 for slot 6; the repeat, used slot 5 and unready slot 3 add
        // nothing, and progress[0] reads 1 after.
        achiv.getPoints(6);
        achiv.getPoints(6);
        achiv.getPoints(5);
        achiv.getPoints(3);
        Assert.Equal(5, achiv.menu.scpPoints);
        Assert.Equal(1, achiv.progress[0]);
        Assert.True(achiv.ClaimedMarkers[6].activeSelf);
        Assert.False(achiv.ClaimableMarkers[6].activeSelf);
        Assert.True(achiv.NotReadyMarkers[3].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("used6"));

        // Three getBonus calls around setting timer to 666 pay one point in all, 5 to 6.
        achiv.getBonus();
        achiv.timer = 666;
        achiv.getBonus();
        achiv.getBonus();
        Assert.Equal(6, achiv.menu.scpPoints);

        // getAds pays nothing while rewardReady is unset; once set, two calls pay one point and
        // leave toReward at 10, which tryLoad clears.
        achiv.timerP = 180;
        achiv.getAds();
        Assert.Equal(6, achiv.menu.scpPoints);
        stats.rewardReady = true;
        achiv.getAds();
        achiv.getAds();
        Assert.Equal(7, achiv.menu.scpPoints);
        Assert.Equal(10, stats.toReward);
        achiv.tryLoad();
        Assert.Equal(0, stats.toReward);

        achiv.SendMessage("FixedUpdate");
        Assert.Equal(Time.deltaTime, PlayerPrefs.GetFloat("tm1"));
        Assert.Equal(1, PlayerPrefs.GetFloat("tm2"));
    }
}
