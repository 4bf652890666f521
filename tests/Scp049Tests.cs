/*
 * Checks SCP-049's contact damage, the SCP-714 drop and its walk between floors by sending
 * FixedUpdate frames by hand. The constructor starts SCP-049 at x 0.5 against the player at the
 * origin, so contact holds from the first frame, and gives each dropper its own SCP-714 so the
 * moved one can be told apart.
 */
using UnityEngine;
using Xunit;

public class Scp049Tests : SceneTest
{
    GameObject player;
    stats stats;
    Inventory lib;
    Scp049Controller scp049;

    public Scp049Tests()
    {
        player = Make("player");
        player.tag = "ply";
        stats = player.AddComponent<stats>();
        stats.hp = 1000;
        lib = player.AddComponent<Inventory>();
        scp049 = Make("SCP-049", 0.5f).AddComponent<Scp049Controller>();
        scp049.isAct = true;
        scp049.PlayerTransform = player.transform;
        scp049.stats = stats;
        scp049.lib = lib;
        scp049.achiv = Make("achievements").AddComponent<achiv>();
        scp049.achiv.progress = new int[8];
        scp049.ScreenEffect = Make("effects").AddComponent<EffScreen>();
        scp049.ScreenEffect.gameObject.AddComponent<Animator>();
        scp049.left = Make("left");
        scp049.right = Make("right");
        scp049.txt = Make("text");
        scp049.drop1 = Make("drop1").AddComponent<Scp714Dropper>();
        scp049.drop1.scp714 = Make("SCP-714");
        scp049.drop2 = Make("drop2").AddComponent<DROP2>();
        scp049.drop2.scp714 = Make("SCP-714 second");
    }

    [Fact]
    public void ContactCostsHpUntilScp714IsHeldThenDropsIt()
    {
        Make("droppos", 5, 5);
        // Forty unprotected contact frames take hp from 1000 to 800.
        for (int i = 0; i < 40; i++) scp049.SendMessage("FixedUpdate");
        Assert.Equal(800, stats.hp);

        // Holding SCP-714, 74 frames cost no hp yet mark progress[6], show txt and fire otr; the
        // 75th moves drop1's copy to droppos and clears item1 and s1.
        lib.item1 = 7;
        lib.s1 = 1;
        for (int i = 0; i < 74; i++) scp049.SendMessage("FixedUpdate");
        Assert.Equal(800, stats.hp);
        Assert.Equal(1, scp049.achiv.progress[6]);
        Assert.True(scp049.txt.activeSelf);
        Assert.True(scp049.ScreenEffect.GetComponent<Animator>().GetBool("otr"));
        Assert.Equal(7, lib.item1);

        scp049.SendMessage("FixedUpdate");
        Assert.Equal(new Vector3(5, 5, 0), scp049.drop1.scp714.transform.position);
        Assert.Equal(0, lib.item1);
        Assert.Equal(0, lib.s1);
    }

    [Fact]
    public void BrokenContactRestartsTheDamageCount()
    {
        // Nineteen frames, one apart at 4.5 units, then nineteen more cost nothing, though 40
        // unbroken frames cost 200: a break restarts the count.
        for (int i = 0; i < 19; i++) scp049.SendMessage("FixedUpdate");
        player.transform.position = new Vector3(5, 0, 0);
        scp049.SendMessage("FixedUpdate");
        Assert.False(scp049.txt.activeSelf);
        player.transform.position = scp049.transform.position;
        for (int i = 0; i < 19; i++) scp049.SendMessage("FixedUpdate");
        Assert.Equal(1000, stats.hp);
    }

    [Fact]
    public void WalksToTheFloorsTransitAndFacesTheSideTheZonesPick()
    {
        Make("UP", 3.1f, 0);
        GameObject mid1 = Make("MID1", 0, -35);
        scp049.transform.position = new Vector3(0, 0, 0);
        scp049.speed = 10;
        player.transform.position = new Vector3(30, -30, 0);
        // With the player 30 units lower, speed 10 times deltaTime 0.02 moves SCP-049 0.2 toward
        // UP in one frame.
        scp049.SendMessage("FixedUpdate");
        Assert.Equal(0.2, scp049.transform.position.x, 3);
        // Thirty-one frames at 0.2 cover 6.2 units, yet it ends within 1 of MID1, about 35 from
        // UP, so the test expects a transit rather than a walk.
        for (int i = 0; i < 30; i++) scp049.SendMessage("FixedUpdate");
        Assert.True(Vector3.Distance(mid1.transform.position, scp049.transform.position) < 1);

        colide zone = Make("zone").AddComponent<colide>();
        zone.isLeft = true;
        zone.Controller = scp049;
        Collider2D body = player.AddComponent<Collider2D>();
        // The zone's side shows on the next FixedUpdate: left while the player is inside, right
        // after leaving.
        zone.SendMessage("OnTriggerEnter2D", body);
        scp049.SendMessage("FixedUpdate");
        Assert.True(scp049.left.activeSelf);
        Assert.False(scp049.right.activeSelf);
        zone.SendMessage("OnTriggerExit2D", body);
        scp049.SendMessage("FixedUpdate");
        Assert.False(scp049.left.activeSelf);
        Assert.True(scp049.right.activeSelf);
    }
}
