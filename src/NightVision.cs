/*
 * An isAct flag alone; the hazard-zone test sees damage only while it is set.
 */
using UnityEngine;

public class NightVision : MonoBehaviour
{
    public bool isAct;
}
