/*
 * Sends Start and Update to a Scp173Teleporter and checks positions, player stats, flags and
 * PlayerPrefs keys after counted frames. The tests cover the two-step intro, the hunt that waits,
 * appears beside the player and strikes during a blink, the close jump that costs rp, and the jail
 * with save and load. The player starts at 1000 hp and rp so each loss reads as an exact
 * difference.
 */
using UnityEngine;
using Xunit;

public class Scp173Tests : SceneTest
{
    GameObject player;
    GameObject stypos;
    stats stats;
    Scp173Teleporter statue;

    public Scp173Tests()
    {
        player = Make("player");
        // stypos at x 100 is the holding spot the statue sits at before it appears and returns to
        // after a wall or a far player.
        stypos = Make("stypos", 100, 0);
        stats = player.AddComponent<stats>();
        stats.hp = 1000;
        stats.rp = 1000;
        statue = Make("SCP-173").AddComponent<Scp173Teleporter>();
        statue.gameObject.AddComponent<AudioSource>();
        statue.isAct = true;
        statue.stats = stats;
        statue.PlayerTransform = player.transform;
        statue.Blinker = Make("blink").AddComponent<blinck>();
        statue.ScreenEffects = Make("effects").AddComponent<EffScreen>();
        statue.ScreenEffects.gameObject.AddComponent<Animator>();
        statue.menu = Make("menu").AddComponent<MainMenu>();
        statue.menu.GenAt = Make("GenAt");
        statue.d1live = Make("door 1");
        statue.Door1Dead = Make("door 1 dead");
        statue.d2live = Make("door 2");
        statue.Door2Dead = Make("door 2 dead");
        statue.RightObject = Make("right");
        statue.LeftObject = Make("left");
        statue.StraightObject = Make("straight");
        statue.JailObject = Make("jail");
        statue.SpawnPoint1 = Make("spawn 1", 1, 0).transform;
        statue.SpawnPoint2 = Make("spawn 2", 2, 0).transform;
        statue.SpawnPoint3 = Make("spawn 3", -2, 0).transform;
        statue.SpawnPoint4 = Make("spawn 4", -5, 0).transform;
        statue.Scp079Link = Make("SCP-079").AddComponent<Scp079Dialogue>();
        statue.SquadForce = Make("MTF").AddComponent<MtfSquad>();
        statue.tptrigg1 = Make("trigger 1").AddComponent<tptrigg>();
        statue.tptrigg2 = Make("trigger 2").AddComponent<tptrigg>();
        statue.DoorPlace = Make("door place").AddComponent<Yplace>();
        statue.Y173Place = Make("173 place").AddComponent<Yplace>();
    }

    [Fact]
    public void IntroRunsItsTwoStepsForTheirFullTime()
    {
        Make("s173pos", 50, 0);
        Make("s173pos2", 60, 0);
        statue.SquadForce.isAct = true;
        statue.SendMessage("Start");
        statue.SendMessage("Update");
        Assert.Equal(1, statue.dtyp);
        Assert.True(statue.Door1Dead.activeSelf);
        Assert.Equal(0, statue.Blinker.todo);

        // After the first Update and 70 more, the intro is at step 2; it is still running after
        // 130 updates in all, and the 131st ends it, freeing the MTF squad, setting sac and
        // isStarted on the menu and storing dtyp 2.
        for (int i = 0; i < 70; i++) statue.SendMessage("Update");
        Assert.Equal(2, statue.dtyp);
        for (int i = 0; i < 59; i++) statue.SendMessage("Update");
        Assert.True(statue.SquadForce.isAct);
        Assert.Equal(new Vector3(60, 0, 0), statue.transform.position);
        Assert.True(statue.RightObject.activeSelf);
        Assert.False(statue.menu.GenAt.activeSelf);

        statue.SendMessage("Update");
        Assert.False(statue.SquadForce.isAct);
        Assert.Equal(1, statue.menu.sac);
        Assert.Equal(1, statue.menu.isStarted);
        Assert.Equal(2, PlayerPrefs.GetInt("dtyp"));
    }

    [Fact]
    public void HuntAppearsAfterItsIdleTimeAndStrikesOnABlink()
    {
        PlayerPrefs.SetInt("Complexity", 3);
        GameObject pos5 = Make("pos5", 3, 0);
        GameObject pos6 = Make("pos6", -3, 0);
        // With Complexity 3 the statue stays at stypos through 499 updates and appears at pos5 or
        // pos6, three units to either side, on the 500th.
        for (int i = 0; i < 499; i++) statue.SendMessage("Update");
        Assert.Equal(stypos.transform.position, statue.transform.position);
        statue.SendMessage("Update");
        Assert.True(statue.transform.position.Equals(pos5.transform.position) || statue.transform.position.Equals(pos6.transform.position));

        statue.Blinker.todo = 0;
        statue.Blinker.SendMessage("Update");
        statue.SendMessage("Update");
        Assert.Equal(900, stats.hp);

        // Apart from the player's Yplace it neither jumps nor strikes.
        statue.Y173Place.num = 1;
        statue.SendMessage("Update");
        Assert.Equal(900, stats.hp);

        GameObject wall = Make("wall");
        wall.tag = "wall";
        // A wall entering the second trigger sends the statue back to stypos on the next Update
        // and clears both isat and the trigger's flag.
        statue.tptrigg2.SendMessage("OnTriggerEnter2D", wall.AddComponent<Collider2D>());
        statue.SendMessage("Update");
        Assert.Equal(stypos.transform.position, statue.transform.position);
        Assert.False(statue.isat);
        Assert.False(statue.tptrigg2.trigg);
    }

    [Fact]
    public void CloseJumpCosts70RpAndAFarPlayerSendsItBack()
    {
        GameObject pos1 = Make("pos1", 4, 0);
        // isat skips the idle wait; with the player at x 7 and a blink under way, one Update jumps
        // the statue to pos1 at x 4, takes rp from 1000 to 930, leaves hp alone and ends the
        // blink.
        statue.isat = true;
        player.transform.position = new Vector3(7, 0, 0);
        statue.Blinker.isblin = true;
        statue.SendMessage("Update");
        Assert.Equal(pos1.transform.position, statue.transform.position);
        Assert.Equal(930, stats.rp);
        Assert.Equal(1000, stats.hp);
        Assert.False(statue.Blinker.isblin);

        // At x 30 the player is far enough that the statue goes back to stypos and drops isat.
        player.transform.position = new Vector3(30, 0, 0);
        statue.SendMessage("Update");
        Assert.Equal(stypos.transform.position, statue.transform.position);
        Assert.False(statue.isat);
    }

    [Fact]
    public void JailHoldsTheStatueAndSavesKeepTheirKeys()
    {
        Make("j173", 7, 7);
        Make("173j2", 8, 8);
        // A jld key of 1 puts the statue at j173 with the jail shown; jailed 2 moves it to 173j2
        // and writes 2 back to jld.
        PlayerPrefs.SetInt("jld", 1);
        statue.SendMessage("Start");
        statue.SendMessage("Update");
        Assert.Equal(new Vector3(7, 7, 0), statue.transform.position);
        Assert.True(statue.JailObject.activeSelf);
        statue.jailed = 2;
        statue.SendMessage("Update");
        Assert.Equal(new Vector3(8, 8, 0), statue.transform.position);
        Assert.Equal(2, PlayerPrefs.GetInt("jld"));

        statue.dtyp = 1;
        // Save copies dtyp and jailed into dtypSave and jldSave; Load then restores jailed from
        // jldSave and puts the saved 1 back into the dtyp key.
        statue.Save();
        Assert.Equal(1, PlayerPrefs.GetInt("dtypSave"));
        Assert.Equal(2, PlayerPrefs.GetInt("jldSave"));
        statue.jailed = 0;
        statue.Load();
        Assert.Equal(2, statue.jailed);
        Assert.Equal(2, statue.dtyp);
        Assert.Equal(1, PlayerPrefs.GetInt("dtyp"));

        // Start restores only a finished intro.
        statue.dtyp = 0;
        statue.SendMessage("Start");
        Assert.Equal(0, statue.dtyp);
        // A dtyp key of 1 left the field at 0, while 2 is restored.
        PlayerPrefs.SetInt("dtyp", 2);
        statue.SendMessage("Start");
        Assert.Equal(2, statue.dtyp);
    }
}
