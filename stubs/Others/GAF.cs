// Stand-in for the GAF animation player (GAF.Core.GAFMovieClip), a renderer that is not rebuilt:
// it takes the animation asked for, play and pause; nothing is drawn.
using UnityEngine;

namespace GAF.Core
{
    public class GAFMovieClip : MonoBehaviour
    {
        public void gotoAnimationByName(string animationName, bool loop) { }
        public void play() { }
        public void pause() { }
    }
}
