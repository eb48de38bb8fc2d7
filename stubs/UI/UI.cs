// Stand-in for the Unity engine's UI (UnityEngine.UI): Text and Image keep what they are given;
// nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }
}
