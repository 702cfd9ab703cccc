// Stand-in for the Unity engine's animation, rendering and sound components. Art and sound are
// blank, named placeholders; the Animator records its triggers and integers and runs what the
// host bound to a trigger, as an animation clip would act.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, Action<Animator>> clips = new Dictionary<string, Action<Animator>>();
        private Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// The host's record of the triggers set, oldest first.
        /// </summary>
        public List<string> Triggers = new List<string>();

        /// <summary>
        /// The host binds what a trigger does, as an animation clip would.
        /// </summary>
        public Animator Bind(string trigger, Action<Animator> clip)
        {
            clips[trigger] = clip;
            return this;
        }

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
            Action<Animator> clip;
            if (clips.TryGetValue(name, out clip)) clip(this);
        }

        public void SetInteger(string name, int value) { integers[name] = value; }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }

        public string LastTrigger { get { return Triggers.Count == 0 ? null : Triggers[Triggers.Count - 1]; } }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            clips = new Dictionary<string, Action<Animator>>(((Animator)source).clips);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class ParticleSystem : Component
    {
        private bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.length = (float)lengthSamples / frequency;
            return clip;
        }
    }

    /// <summary>
    /// Plays in unscaled time: isPlaying is true from the delay until the clip's length has
    /// passed, or until Stop when it loops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        private bool started;
        private float startTime;

        public bool isPlaying
        {
            get
            {
                if (!started || clip == null) return false;
                float played = Time.unscaledTime - startTime;
                return played >= 0f && (loop || played < clip.length);
            }
        }

        public void PlayDelayed(float delay)
        {
            started = true;
            startTime = Time.unscaledTime + delay;
        }

        public void Stop() { started = false; }
    }
}
