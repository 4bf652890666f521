/*
 * Drives an oldman component through SendMessage calls to Start and Update, with every reference
 * it reads wired to fresh scene objects. It checks frame by frame when SCP-106 rises, how it drags
 * the player to the pocket dimension and leaves a trail, and how Complexity sets its chase speed
 * and time limit. Each Update call is one frame, so loop counts are frame counts.
 */
using UnityEngine;
using Xunit;

public class Scp106Tests : SceneTest
{
    GameObject player;
    stats stats;
    oldman scp106;
    Animator animator;

    public Scp106Tests()
    {
        player = Make("player");
        stats = player.AddComponent<stats>();
        stats.hp = 100;
        stats.rp = 100;
        scp106 = Make("SCP-106").AddComponent<oldman>();
        scp106.gameObject.AddComponent<AudioSource>();
        scp106.isAct = true;
        scp106.left = Make("facing left");
        scp106.right = Make("facing right");
        scp106.stats = stats;
        scp106.PlayerTransform = player.transform;
        scp106.PlayerPoint = player.transform;
        scp106.target = player;
        scp106.NtfTransform = Make("NTF", 50).transform;
        scp106.plyl = Make("left of player", -1).transform;
        scp106.plyr = Make("right of player", 1).transform;
        scp106.PocketDimensionPoint = Make("pocket dimension", 0, -100).transform;
        scp106.CameraObject = Make("camera");
        scp106.trail = Make("trail");
        scp106.trail.AddComponent<trail>();
        scp106.trail106 = Make("trails").transform;
        scp106.Effects = Make("effects").AddComponent<EffScreen>();
        scp106.Effects.gameObject.AddComponent<Animator>();
        scp106.anim = Make("model").AddComponent<anim106>();
        animator = scp106.anim.gameObject.AddComponent<Animator>();
        scp106.MtfForce = Make("MTF").AddComponent<MtfSquad>();
        scp106.Scp079Link = Make("SCP-079").AddComponent<Scp079Dialogue>();
        // stypos and camera3 are only created, not assigned, so the component must find them in
        // the scene by name.
        Make("stypos", 100, 0);
        Make("camera3", 0, -100);
    }

    [Fact]
    public void RisesDropsATrailAndDragsThePlayerAway()
    {
        GameObject left = Make("106posL", -0.5f, 0);
        GameObject right = Make("106posR", 0.5f, 0);
        scp106.SendMessage("Start");
        Assert.True(animator.GetBool("106"));
        // An active MTF squad or SCP-079 dialogue holds 106 back even with the timer preset to
        // 3901; once both clear, it rises on exactly the 3902nd update.
        scp106.TeleportTimer = 3901;
        scp106.MtfForce.isAct = true;
        scp106.SendMessage("Update");
        scp106.MtfForce.isAct = false;
        scp106.Scp079Link.isUse = true;
        for (int i = 0; i < 3902; i++) scp106.SendMessage("Update");
        Assert.False(scp106.isActive);
        scp106.Scp079Link.isUse = false;

        for (int i = 0; i < 3901; i++) scp106.SendMessage("Update");
        Assert.False(scp106.isActive);
        scp106.SendMessage("Update");
        Assert.True(scp106.transform.position.Equals(left.transform.position) || scp106.transform.position.Equals(right.transform.position));
        Assert.False(animator.GetBool("106"));

        // The trail clone is already under trail106 after 180 updates, and the 181st does the
        // drag: hp goes from 100 to 65, rp from 100 to 80, and player and camera move to (0,
        // -100).
        for (int i = 0; i < 180; i++) scp106.SendMessage("Update");
        GameObject trail = GameObject.Find("trail(Clone)");
        Assert.Equal(scp106.trail106, trail.transform.parent);
        Assert.Equal(100, stats.hp);
        scp106.SendMessage("Update");
        Assert.Equal(65, stats.hp);
        Assert.Equal(80, stats.rp);
        Assert.Equal(1, stats.isPd);
        Assert.Equal(new Vector3(0, -100, 0), player.transform.position);
        Assert.Equal(new Vector3(0, -100, 0), scp106.CameraObject.transform.position);

        // The trail clone survives 400 of its own updates and is gone after the 401st.
        for (int i = 0; i < 400; i++) trail.SendMessage("Update");
        Assert.NotNull(GameObject.Find("trail(Clone)"));
        trail.SendMessage("Update");
        Assert.Null(GameObject.Find("trail(Clone)"));
    }

    [Theory]
    [InlineData(1, 1.5f, 900)]
    [InlineData(2, 1.8f, 1000)]
    [InlineData(3, 1.9f, 1200)]
    public void ComplexitySetsSpeedAndTimeLimit(int complexity, float speed, int limit)
    {
        PlayerPrefs.SetInt("Complexity", complexity);
        player.transform.position = new Vector3(0, 5, 0);
        scp106.target = Make("target", 10, 0);
        scp106.isActive = true;
        scp106.trailed = 181;
        // Starting two below the limit, the first Update still chases and the second ends the
        // hunt; for Complexity 1 the timer starts at 898, the first Update keeps 106 active and
        // the second turns it off.
        scp106.TeleportTimer = limit - 2;
        scp106.SendMessage("Update");
        // Starting from x 0, 106 moves toward the target at x 10 by speed times deltaTime,
        // compared to five decimal places.
        Assert.Equal(speed * Time.deltaTime, scp106.transform.position.x, 5);
        Assert.True(scp106.isActive);
        scp106.SendMessage("Update");
        Assert.False(scp106.isActive);
        Assert.NotNull(GameObject.Find("trail(Clone)"));
    }
}
