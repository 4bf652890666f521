/*
 * Builds one SCP-966 with walls, screen effects and an anim966 model, then checks through
 * OnTriggerEnter2D and Update that tagged markers turn its patrol, that the player's collider
 * stops it and drains hp, and that the model parts follow the inventory's item3.
 */
using UnityEngine;
using Xunit;

public class Scp966Tests : SceneTest
{
    [Fact]
    public void PatrolsBetweenMarkersAndHurtsThePlayerInside()
    {
        GameObject player = Make("player");
        player.tag = "ply";
        Scp966Controller scp966 = Make("SCP-966").AddComponent<Scp966Controller>();
        scp966.gameObject.AddComponent<AudioSource>();
        scp966.isAct = true;
        scp966.Scp096Transform = scp966.transform;
        scp966.WallLeft = Make("wall left", -10);
        scp966.WallRight = Make("wall right", 10);
        scp966.stats = player.AddComponent<stats>();
        scp966.stats.hp = 100;
        scp966.ScreenEffects = Make("effects").AddComponent<EffScreen>();
        scp966.ScreenEffects.gameObject.AddComponent<Animator>();
        anim966 anim = scp966.anim = Make("model").AddComponent<anim966>();
        Animator animator = anim.gameObject.AddComponent<Animator>();
        anim.lib = player.AddComponent<Inventory>();
        anim.ModelPart1 = Make("part 1");
        anim.ModelPart2 = Make("part 2");
        anim.ModelPart3 = Make("part 3");
        anim.ModelPart4 = Make("part 4");
        anim.ModelPart5 = Make("part 5");
        anim.ModelPart6 = Make("part 6");

        GameObject marker = Make("marker");
        marker.tag = "966l";
        scp966.SendMessage("OnTriggerEnter2D", marker.AddComponent<Collider2D>());
        scp966.SendMessage("Update");
        Assert.True(scp966.transform.position.x > 0);
        Assert.True(animator.GetBool("go"));
        marker.tag = "966r";
        scp966.SendMessage("OnTriggerEnter2D", marker.GetComponent<Collider2D>());
        // With equal steps, the first Update after the 966r turn only undoes the earlier move, so
        // a second is needed to get below zero.
        scp966.SendMessage("Update");
        scp966.SendMessage("Update");
        Assert.True(scp966.transform.position.x < 0);

        Vector3 stop = scp966.transform.position;
        // Once the player's collider enters, 20 updates cost 30 hp in total while the position
        // stays fixed and go turns off.
        scp966.SendMessage("OnTriggerEnter2D", player.AddComponent<Collider2D>());
        for (int i = 0; i < 20; i++) scp966.SendMessage("Update");
        Assert.Equal(70, scp966.stats.hp);
        Assert.Equal(stop, scp966.transform.position);
        Assert.False(animator.GetBool("go"));

        // item3 at 3 shows the model parts and 0 hides them; parts 1 and 6 are checked for the
        // set.
        anim.lib.item3 = 3;
        anim.SendMessage("Update");
        Assert.True(anim.ModelPart1.activeSelf && anim.ModelPart6.activeSelf);
        anim.lib.item3 = 0;
        anim.SendMessage("Update");
        Assert.False(anim.ModelPart1.activeSelf || anim.ModelPart6.activeSelf);
    }
}
