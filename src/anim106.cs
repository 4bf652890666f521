using UnityEngine;

public class anim106 : MonoBehaviour {

    /// <summary>
    /// These need an Animator on this object with a bool parameter "106": true while SCP-106 is
    /// sunk, false while it is risen.
    /// </summary>
    public void true106()
    {
        GetComponent<Animator>().SetBool("106", true);
    }
    public void false106()
    {
        GetComponent<Animator>().SetBool("106", false);
    }
}
