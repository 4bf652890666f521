// A plain stand-in for the Unity engine's UI, which can't be had here: the members that src/ calls.
// Nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
