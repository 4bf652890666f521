/*
 * Drives SCP-096 through its stages by Update frames: a 10-frame wind-up, a 625-frame wait, then a
 * charge that harms the player one unit away. Its face is a child of the body, so moving the body
 * carries the face.
 */
using UnityEngine;
using Xunit;

public class Scp096Tests : SceneTest
{
    [Fact]
    public void WindsUpThenChargesAndHurtsWithinTwoUnits()
    {
        GameObject player = Make("player", 5);
        stats stats = player.AddComponent<stats>();
        stats.hp = 1000;
        GameObject body = Make("SCP-096");
        follow scp096 = Make("SCP-096 face").AddComponent<follow>();
        // Both sit at the origin when parented, so the face's local offset is zero and its
        // position tracks the body's.
        scp096.transform.parent = body.transform;
        scp096.Scp096Transform = body.transform;
        AudioSource audio = scp096.gameObject.AddComponent<AudioSource>();
        Animator animator = scp096.gameObject.AddComponent<Animator>();
        scp096.impact = new AudioClip();
        scp096.isAct = true;
        scp096.Stage = 1;
        scp096.stats = stats;
        scp096.eff = Make("effects").AddComponent<EffScreen>();
        scp096.eff.gameObject.AddComponent<Animator>();
        scp096.PlayerTransform = player.transform;
        scp096.plyl = Make("left of player", 4).transform;
        scp096.plyr = Make("right of player", 6).transform;
        scp096.target = player;
        scp096.targetl = Make("target left", -20);
        scp096.targetr = Make("target right", 20);
        scp096.StaticOverlay = Make("static");
        scp096.ScreamOverlay = Make("scream");
        scp096.BackgroundObject = Make("background");

        // Nine frames keep stage 1 with static on; the tenth moves to stage 2, plays impact once
        // and sets zzx.
        for (int i = 0; i < 9; i++) scp096.SendMessage("Update");
        Assert.Equal(1, scp096.Stage);
        Assert.True(scp096.StaticOverlay.activeSelf);
        scp096.SendMessage("Update");
        Assert.Equal(2, scp096.Stage);
        Assert.Equal(scp096.impact, Assert.Single(audio.played));
        Assert.True(animator.GetBool("zzx"));

        // Stage 2 holds 624 more frames; the 625th brings stage 3 and hides the static.
        for (int i = 0; i < 624; i++) scp096.SendMessage("Update");
        Assert.Equal(2, scp096.Stage);
        scp096.SendMessage("Update");
        Assert.Equal(3, scp096.Stage);
        Assert.False(scp096.StaticOverlay.activeSelf);
        // The first charge frame shows scream and background and moves the body toward the player
        // at x 5, still without harm.
        scp096.SendMessage("Update");
        Assert.True(scp096.ScreamOverlay.activeSelf && scp096.BackgroundObject.activeSelf);
        Assert.True(body.transform.position.x > 0);
        Assert.Equal(body.transform.position, scp096.transform.position);
        Assert.Equal(1000, stats.hp);

        // One unit from the face, two frames cost 200 hp.
        player.transform.position = scp096.transform.position + new Vector3(1, 0, 0);
        scp096.SendMessage("Update");
        scp096.SendMessage("Update");
        Assert.Equal(800, stats.hp);
    }
}
