using UnityEngine;

/// <summary>
/// Screen effects. These need an Animator on this object with the triggers "otr", "pain", "ras"
/// and "glitch".
/// </summary>
public class EffScreen : MonoBehaviour
{
    public void isOtr()
    {
        GetComponent<Animator>().SetTrigger("otr");
    }
    public void isPain()
    {
        GetComponent<Animator>().SetTrigger("pain");
    }
    public void isRas()
    {
        GetComponent<Animator>().SetTrigger("ras");
    }
    public void isGlitch()
    {
        GetComponent<Animator>().SetTrigger("glitch");
    }
}
