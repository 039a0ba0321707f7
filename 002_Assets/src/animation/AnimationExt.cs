using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public static class AnimationExt {
    /// <summary>
    /// 只调用一次，结束后调用仪函数
    /// </summary>
    public static IEnumerator PlayC(this Animation animation, string name, bool useTimeScale, Action onComplete) {
        if (useTimeScale) {
            animation.Play(name);
            yield return new WaitForSeconds(animation[name].length);
            if (onComplete != null) {
                onComplete();
            }
            yield break;
        }
        AnimationState anim = animation[name];
        bool isPlaying = true;
        float time = 0.0f;
        float m_PreviousTime = 0.0f;
        float m_DeltaTime = 0.0f;
        float m_RealTime = 0.0f;
        float m_Time = 0.0f;
        animation.Play(name);
        m_PreviousTime = Time.realtimeSinceStartup;
        while (isPlaying) {
            m_RealTime = Time.realtimeSinceStartup;
            m_DeltaTime = m_RealTime - m_PreviousTime;
            m_PreviousTime = m_RealTime;
            m_Time = m_Time + m_DeltaTime;
            anim.normalizedTime = m_Time / anim.length;
            animation.Sample();
            if (m_Time >= anim.length) {
                if (anim.wrapMode != WrapMode.Loop) {
                    isPlaying = false;
                } else {
                    m_Time = 0f;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield return null;
        if (onComplete != null) {
            onComplete();
        }
    }

    public class AnimationListener {
        public float time;
        public Action action;

        public AnimationListener(float time, Action action) {
            this.time = time;
            this.action = action;
        }

        public AnimationListener(Action action) {
            this.time = -1;
            this.action = action;
        }
    }

    /// <summary>
    /// 可以在某个时间点做某事
    /// </summary>
    public static IEnumerator PlayC(this Animation animation, string name, params AnimationListener[] listeners) {
        Queue<AnimationListener> queue = new Queue<AnimationListener>(listeners);
        AnimationState anim = animation[name];
        bool isPlaying = true;
        float time = 0.0f;
        float m_PreviousTime = 0.0f;
        float m_DeltaTime = 0.0f;
        float m_RealTime = 0.0f;
        float m_Time = 0.0f;
        animation.Play(name);
        m_PreviousTime = Time.realtimeSinceStartup;
        while (isPlaying) {
            m_RealTime = Time.realtimeSinceStartup;
            m_DeltaTime = m_RealTime - m_PreviousTime;
            m_PreviousTime = m_RealTime;
            m_Time = m_Time + m_DeltaTime;
            anim.normalizedTime = m_Time / anim.length;
            animation.Sample();
            if (queue != null && queue.Count > 0) {
                float next = queue.Peek().time;
                if (m_Time >= next || next < 0f) {
                    AnimationListener listener = queue.Dequeue();
                    if (listener.action != null) {
                        listener.action();
                    }
                }
            }
            if (m_Time >= anim.length) {
                if (anim.wrapMode != WrapMode.Loop) {
                    isPlaying = false;
                } else {
                    m_Time = 0f;
                    queue = new Queue<AnimationListener>(listeners);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield return null;
    }
}
