/*
 * Five integers with no behaviour; SCP-714's drop clears item1 and s1.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public int item1;
    public int item2;
    public int item3;
    public int s1;
    public int s2;
}
