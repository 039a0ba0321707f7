/*
 * Coroutine helpers for legacy Animation clips. Both PlayC overloads return an IEnumerator that
 * does nothing until it runs as a coroutine. When they step the clip by hand, they measure real
 * time, so playback continues while Time.timeScale is zero.
 */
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
            // This is a scaled wait, so a pause or slow motion stretches the delay before the
            // callback.
            yield return new WaitForSeconds(animation[name].length);
            if (onComplete != null) {
                onComplete();
            }
            yield break;
        }
        AnimationState anim = animation[name];
        bool isPlaying = true;
        float previousTime = 0.0f;
        float deltaTime = 0.0f;
        float realTime = 0.0f;
        float elapsed = 0.0f;
        animation.Play(name);
        previousTime = Time.realtimeSinceStartup;
        while (isPlaying) {
            realTime = Time.realtimeSinceStartup;
            deltaTime = realTime - previousTime;
            previousTime = realTime;
            elapsed = elapsed + deltaTime;
            // Setting normalizedTime and then calling Sample poses the model by hand each frame
            // instead of relying on the animation's own clock.
            anim.normalizedTime = elapsed / anim.length;
            animation.Sample();
            if (elapsed >= anim.length) {
                if (anim.wrapMode != WrapMode.Loop) {
                    isPlaying = false;
                } else {
                    // A looping clip restarts from zero and never leaves the loop, so onComplete
                    // is never called for it.
                    elapsed = 0f;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield return null;
        if (onComplete != null) {
            onComplete();
        }
    }

    /// <summary>
    /// Pairs a callback with the elapsed seconds at which it should fire; the action-only
    /// constructor uses -1, which makes it fire on the first frame.
    /// </summary>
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
        // Only the head of the queue is checked, so listeners must be passed in ascending time
        // order; an earlier time listed after a later one waits until the later one has fired.
        Queue<AnimationListener> queue = new Queue<AnimationListener>(listeners);
        AnimationState anim = animation[name];
        bool isPlaying = true;
        float previousTime = 0.0f;
        float deltaTime = 0.0f;
        float realTime = 0.0f;
        float elapsed = 0.0f;
        animation.Play(name);
        previousTime = Time.realtimeSinceStartup;
        while (isPlaying) {
            realTime = Time.realtimeSinceStartup;
            deltaTime = realTime - previousTime;
            previousTime = realTime;
            elapsed = elapsed + deltaTime;
            anim.normalizedTime = elapsed / anim.length;
            animation.Sample();
            // At most one listener fires per frame, so two that fall due together fire on
            // consecutive frames.
            if (queue != null && queue.Count > 0) {
                float next = queue.Peek().time;
                if (elapsed >= next || next < 0f) {
                    AnimationListener listener = queue.Dequeue();
                    if (listener.action != null) {
                        listener.action();
                    }
                }
            }
            if (elapsed >= anim.length) {
                if (anim.wrapMode != WrapMode.Loop) {
                    isPlaying = false;
                } else {
                    elapsed = 0f;
                    // Refills the queue so every listener fires again on each loop.
                    queue = new Queue<AnimationListener>(listeners);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield return null;
    }
}
