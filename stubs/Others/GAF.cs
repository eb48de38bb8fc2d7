// Stand-in for the GAF animation player (GAF.Core.GAFMovieClip): it keeps the animation asked
// for, whether it loops and whether it plays; nothing is drawn.
using UnityEngine;

namespace GAF.Core
{
    public class GAFMovieClip : MonoBehaviour
    {
        public string currentAnimation;
        public bool isLooping;
        public bool isPlaying;

        public void gotoAnimationByName(string animationName, bool loop)
        {
            currentAnimation = animationName;
            isLooping = loop;
            isPlaying = true;
        }

        public void play() { isPlaying = true; }
        public void pause() { isPlaying = false; }
    }
}
