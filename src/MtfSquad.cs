/*
 * A single isAct flag and no behaviour of its own.
 */
using UnityEngine;

public class MtfSquad : MonoBehaviour
{
    public bool isAct;
}
