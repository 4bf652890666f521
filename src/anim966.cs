/*
 * Switches a creature's Animator between idle and walk through the bool parameter go. Each frame
 * it shows its six model parts only while lib.item3 equals 3, and hides them otherwise.
 */
using UnityEngine;

public class anim966 : MonoBehaviour {

    public Inventory lib;

    public GameObject ModelPart1;
    public GameObject ModelPart2;
    public GameObject ModelPart3;
    public GameObject ModelPart4;
    public GameObject ModelPart5;
    public GameObject ModelPart6;

    /// <summary>
    /// Scp966Controller calls these every frame, so the Animator component is looked up on each
    /// call.
    /// </summary>
    public void PlayIdle()
    {
        GetComponent<Animator>().SetBool("go", false);
    }
    public void PlayWalk()
    {
        GetComponent<Animator>().SetBool("go", true);
    }

    void Update()
    {
        if(lib.item3 == 3)
        {
            ModelPart1.SetActive(true);
            ModelPart2.SetActive(true);
            ModelPart3.SetActive(true);
            ModelPart4.SetActive(true);
            ModelPart5.SetActive(true);
            ModelPart6.SetActive(true);
        }
        else
        {
            ModelPart1.SetActive(false);
            ModelPart2.SetActive(false);
            ModelPart3.SetActive(false);
            ModelPart4.SetActive(false);
            ModelPart5.SetActive(false);
            ModelPart6.SetActive(false);
        }
    }


}
