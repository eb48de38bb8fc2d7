// Stand-in for the Unity engine's renderers, audio and Animator. Nothing is drawn or heard:
// renderers keep their colour and order, an AudioSource keeps what it was asked to play, and the
// Animator keeps the state playing and sends the clip events that the layout registers for it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;
        /// <summary>Every clip it was asked to play, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            if (clip == null) return;
            played.Add(clip);
        }

        public void Stop() { }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            if (oneShot != null) played.Add(oneShot);
        }
    }

    /// <summary>
    /// Plays named states. A clip event stands in for the clip's data: AddClipEvent(state,
    /// seconds, method, looping) makes Play send the method to the animator's GameObject that many
    /// seconds (scaled by speed) after the state starts, again every that many seconds while a
    /// looping state plays. defaultState is played whenever the object becomes active.
    /// </summary>
    public class Animator : Behaviour
    {
        [Serializable]
        public class ClipEvent
        {
            public string state;
            public float seconds;
            public string method;
            public bool looping;
        }

        public float speed = 1f;
        public string defaultState;
        public List<ClipEvent> clipEvents = new List<ClipEvent>();
        /// <summary>The state playing, or null when stopped.</summary>
        public string currentState { get; private set; }

        public void AddClipEvent(string state, float seconds, string method, bool looping = false)
        {
            clipEvents.Add(new ClipEvent { state = state, seconds = seconds, method = method, looping = looping });
        }

        /// <summary>Starts the state unless it is already playing.</summary>
        public void Play(string stateName)
        {
            if (stateName == currentState) return;
            Play(stateName, -1, 0f);
        }

        /// <summary>Starts the state from its beginning.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            EngineHost.Cancel(this, "#clip");
            currentState = stateName;
            float rate = speed > 0 ? speed : 1f;
            foreach (ClipEvent e in clipEvents)
            {
                if (e.state != stateName) continue;
                ClipEvent ev = e;
                EngineHost.Schedule(this, "#clip", ev.seconds / rate, ev.looping ? Math.Max(ev.seconds, 0.01f) / rate : -1f, () =>
                {
                    if (isActiveAndEnabled && currentState == ev.state) gameObject.SendMessage(ev.method);
                });
            }
        }

        public void StopPlayback()
        {
            EngineHost.Cancel(this, "#clip");
            currentState = null;
        }

        void OnEnable()
        {
            if (currentState == null && defaultState != null) Play(defaultState, -1, 0f);
        }

        void OnDisable()
        {
            if (gameObject.activeInHierarchy) return;
            StopPlayback();
        }
    }
}
