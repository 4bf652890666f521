// The start: does the engine's part for one scene. It builds the scene in code, as the editor
// would, then sends the scripts their messages frame by frame.
using UnityEngine;
using UnityEngine.UI;

// The player starts at x 8; SCP-049, never placed, starts at the origin.
GameObject player = new GameObject("player");
player.tag = "ply";
player.transform.position = new Vector3(8, 0, 0);
stats stats = player.AddComponent<stats>();
stats.hp = 1000;
stats.rp = 1000;
Inventory lib = player.AddComponent<Inventory>();
// Scp049Tests pairs item1 7 and s1 1 with a held SCP-714: contact then costs no hp, and the later
// drop sets both to 0.
lib.item1 = 7;
lib.s1 = 1;

EffScreen effects = new GameObject("effects").AddComponent<EffScreen>();
effects.gameObject.AddComponent<Animator>();

// The achievements screen: eight slots, SCP-049's is slot 6.
achiv achiv = new GameObject("achievements").AddComponent<achiv>();
achiv.gameObject.AddComponent<AudioSource>();
// getPoints pays a slot's reward into this MainMenu's scpPoints, which is printed at the end.
achiv.menu = achiv.gameObject.AddComponent<MainMenu>();
achiv.stats = stats;
achiv.progress = new int[8];
achiv.used = new int[8];
// Slot 6 is ready at progress 1 and pays 5 once.
achiv.TargetProgress = new int[] { 7, 5, 3, 1, 0, 10, 1, 0 };
achiv.reward = new int[] { 0, 0, 0, 0, 0, 0, 5, 0 };
achiv.progressSlider = new Slider[8];
achiv.AimTexts = new Text[8];
achiv.NotReadyMarkers = new GameObject[8];
achiv.ClaimableMarkers = new GameObject[8];
achiv.ClaimedMarkers = new GameObject[8];
for (int i = 0; i < 8; i++)
{
    achiv.progressSlider[i] = new GameObject("slider" + i).AddComponent<Slider>();
    achiv.AimTexts[i] = new GameObject("aim" + i).AddComponent<Text>();
    achiv.NotReadyMarkers[i] = new GameObject("notready" + i);
    achiv.ClaimableMarkers[i] = new GameObject("claimable" + i);
    achiv.ClaimedMarkers[i] = new GameObject("claimed" + i);
}

// SCP-049 on the top floor, with the points it finds by name.
new GameObject("UP").transform.position = new Vector3(20, -20, 0);
new GameObject("MID1").transform.position = new Vector3(20, -35, 0);
new GameObject("MID2").transform.position = new Vector3(-20, -40, 0);
new GameObject("DWN").transform.position = new Vector3(-20, -50, 0);
new GameObject("droppos").transform.position = new Vector3(-3, 0, 0);
Scp049Controller scp049 = new GameObject("SCP-049").AddComponent<Scp049Controller>();
scp049.isAct = true;
scp049.speed = 2;
scp049.PlayerTransform = player.transform;
scp049.stats = stats;
scp049.lib = lib;
scp049.achiv = achiv;
scp049.ScreenEffect = effects;
scp049.left = new GameObject("049left");
scp049.right = new GameObject("049right");
scp049.txt = new GameObject("049text");
// Both droppers share this one SCP-714, so the final check finds it whichever one moves it.
GameObject scp714 = new GameObject("SCP-714");
scp049.drop1 = new GameObject("drop1").AddComponent<Scp714Dropper>();
scp049.drop1.scp714 = scp714;
scp049.drop2 = new GameObject("drop2").AddComponent<DROP2>();
scp049.drop2.scp714 = scp714;

GameObject[] scripted = { player, effects.gameObject, achiv.gameObject, scp049.gameObject };
// SendMessage skips components lacking the method, so the player, whose components define none,
// gets nothing.
foreach (GameObject scriptedObject in scripted) scriptedObject.SendMessage("Start");

string last = "";
// Update then FixedUpdate go once per frame, so the tests' frame counts carry over: 200 frames at
// deltaTime 0.02 are 4 seconds.
for (int frame = 1; frame <= 200; frame++)
{
    // The player walks toward SCP-049 until it is within reach.
    if (Vector3.Distance(player.transform.position, scp049.transform.position) > 0.5f)
    {
        // With identity rotation and deltaTime 0.02, each step is 0.04 toward negative x.
        player.transform.Translate(new Vector3(-2, 0, 0) * Time.deltaTime);
    }
    foreach (GameObject scriptedObject in scripted) scriptedObject.SendMessage("Update");
    foreach (GameObject scriptedObject in scripted) scriptedObject.SendMessage("FixedUpdate");

    string now = "hp " + stats.hp + ", slot 1 holds item " + lib.item1 + ", " + Slot6();
    // Only frames where hp, item1 or slot 6 changed print; the first always does, as each line
    // starts with hp.
    if (now != last)
    {
        System.Console.WriteLine("frame " + frame + ": " + now);
        last = now;
    }
}
// Distance is exactly 0 only when all three coordinates match.
System.Console.WriteLine("SCP-714 lies at droppos: " + (Vector3.Distance(scp714.transform.position, GameObject.Find("droppos").transform.position) == 0));

// The tests see a claim pay only when progress reached the target and the slot is unclaimed.
achiv.getPoints(6);
System.Console.WriteLine("claimed \"" + achiv.AimTexts[6].text + "\": " + Slot6() + ", SCP points " + achiv.menu.scpPoints);

// used[6] reads 1 once slot 6 is claimed.
string Slot6()
{
    return "achievement 6 at " + achiv.progress[6] + " of " + achiv.TargetProgress[6]
        + (achiv.used[6] == 1 ? ", claimed" : ", not claimed");
}
