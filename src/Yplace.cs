/*
 * A single integer num and no behaviour of its own.
 */
using UnityEngine;

public class Yplace : MonoBehaviour
{
    public int num;
}
