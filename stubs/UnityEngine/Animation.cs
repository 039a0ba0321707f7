// Stand-in for Unity's legacy Animation (Animation, AnimationState, AnimationClip, WrapMode, PlayMode,
// Component/GameObject.animation) and the AnimationCurve keys the game adds. There are no animation
// assets: a clip is a named placeholder with a length (1 s unless AddClip gives one); playing states
// advance their time with the frame loop. Animation is a MonoBehaviour here so the frame loop updates it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public partial class AnimationClip : Object
    {
        /// <summary>Settable here (the stand-in's own feed): no asset gives it.</summary>
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public partial class AnimationState
    {
        public AnimationClip clip { get; private set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0f; } set { time = value * length; } }
        internal AnimationState(AnimationClip clip) { this.clip = clip; wrapMode = clip.wrapMode; }

        internal void Start() { if (!enabled) { time = 0f; enabled = true; } }
        internal void Stop() { enabled = false; time = 0f; }
        internal void Advance(float dt)
        {
            time += dt * speed;
            if (time >= length && (wrapMode == WrapMode.Default || wrapMode == WrapMode.Once)) Stop();
        }
    }

    public partial class Animation : MonoBehaviour
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(new AnimationClip { name = name });
                return s;
            }
        }
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(clip); }
        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
        public bool Play(string name, PlayMode mode)
        {
            AnimationState s = this[name];
            foreach (AnimationState other in states.Values) if (other != s) other.Stop();
            s.Start();
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void Blend(string name) { this[name].Start(); }
        /// <summary>Poses are not computed: nothing to sample.</summary>
        public void Sample() { }

        private void LateUpdate() { foreach (AnimationState s in states.Values.ToList()) if (s.enabled) s.Advance(Time.deltaTime); }
        internal override void ResetClone(GameObject owner)
        {
            base.ResetClone(owner);
            states = states.ToDictionary(p => p.Key, p => new AnimationState(p.Value.clip) { wrapMode = p.Value.wrapMode, speed = p.Value.speed });
        }
    }

    public partial class Component
    {
        public Animation animation { get { return GetComponent<Animation>(); } }
    }
    public sealed partial class GameObject
    {
        public Animation animation { get { return GetComponent<Animation>(); } }
    }

    public partial class AnimationCurve
    {
        /// <summary>Adds a key with smooth tangents (none if a key is already at that time: -1).</summary>
        public int AddKey(float time, float value)
        {
            List<Keyframe> list = new List<Keyframe>(keys ?? new Keyframe[0]);
            int i = list.FindIndex(k => k.time >= time);
            if (i >= 0 && list[i].time == time) return -1;
            if (i < 0) i = list.Count;
            list.Insert(i, new Keyframe(time, value));
            keys = list.ToArray();
            for (int j = i - 1; j <= i + 1; j++) if (j >= 0 && j < keys.Length) SmoothTangents(j, 0f);
            return i;
        }
        /// <summary>Both tangents of the key take the slope from its previous to its next key (weight 0).</summary>
        public void SmoothTangents(int index, float weight)
        {
            int a = Mathf.Max(index - 1, 0), b = Mathf.Min(index + 1, keys.Length - 1);
            float slope = b > a ? (keys[b].value - keys[a].value) / (keys[b].time - keys[a].time) : 0f;
            keys[index].inTangent = keys[index].outTangent = slope;
        }
    }
}
