/*
 * Four plain fields; achiv's claims pay into scpPoints, as the tests check.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject GenAt;
    public int isStarted;
    public int sac;
    public int scpPoints;
}
