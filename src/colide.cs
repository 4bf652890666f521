/*
 * Sets the linked Scp049Controller's isleft flag when an object tagged "ply" enters or leaves this
 * 2D trigger. A left trigger sets it true on enter and false on exit, and a right trigger does the
 * opposite.
 */
using UnityEngine;

public class colide : MonoBehaviour
{

    public bool isLeft;
    public Scp049Controller Controller;

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "ply")
        {
            if (isLeft)
            {
                Controller.isleft = true;
            }
            else
            {
                Controller.isleft = false;
            }

        }
    }


    void OnTriggerExit2D(Collider2D target)
    {
        if (target.tag == "ply")
        {
            if (isLeft)
            {
                Controller.isleft = false;
            }
            else
            {
                Controller.isleft = true;
            }

        }
    }

}
