using UnityEngine;

/// <summary>
/// The player's state that the scripts share. rewardReady is the ad service's word that a reward
/// is ready; no ad service runs here, so it stays unset.
/// </summary>
public class stats : MonoBehaviour
{
    public int hp;
    public int rp;
    public int isPd;
    public int toReward;
    public bool rewardReady;
}
