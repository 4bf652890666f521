/*
 * Sets trigg when its collider enters an object tagged wall; Scp173Teleporter reads the flag and
 * clears it.
 */
using UnityEngine;

public class tptrigg : MonoBehaviour {

    public bool trigg;
    public Scp173Teleporter OwnerTeleporter;

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "wall")
        {
            trigg = true;
        }

    }
}
