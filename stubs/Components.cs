// Stand-in for the game engine's animation, audio, rendering, text and UI components
// (UnityEngine, UnityEngine.UI). Nothing is drawn or heard: each keeps what it was told.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        public float speed = 1f;
    }

    public class AnimationClip : Object
    {
        /// <summary>Seconds; the host sets it, as nothing is imported.</summary>
        public float length;
    }

    /// <summary>Keeps the clips playing: Play and CrossFade leave only the named clip playing, Stop removes it.</summary>
    public class Animation : Behaviour
    {
        private List<string> playing = new List<string>();
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The default clip; the host gives it, as a scene would.</summary>
        public AnimationClip clip;

        internal override void ResetForClone() { playing = new List<string>(playing); states = new Dictionary<string, AnimationState>(); }

        public bool isPlaying { get { return playing.Count > 0; } }
        public bool IsPlaying(string name) { return playing.Contains(name); }
        /// <summary>Plays the default clip, kept under the name "default".</summary>
        public bool Play() { return Play("default"); }
        public bool Play(string name) { playing.Clear(); playing.Add(name); return true; }
        public void CrossFade(string name) { Play(name); }
        public void Stop(string name) { playing.Remove(name); }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Keeps its clip, whether it was started, how often, and the one-shot clips played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>Host: how many times Play was called.</summary>
        public int playCount { get; private set; }
        /// <summary>Host: the clips given to PlayOneShot, in order.</summary>
        public List<AudioClip> oneShots = new List<AudioClip>();

        internal override void ResetForClone() { oneShots = new List<AudioClip>(); }

        public void Play() { isPlaying = true; playCount++; }
        public void PlayOneShot(AudioClip oneShot) { oneShots.Add(oneShot); }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
        public Material[] materials = new Material[0];
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { }
}
