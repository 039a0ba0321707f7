/*
 * From Start onwards, a coroutine plays the named clip on the Animation component, then replays it
 * every time seconds, forever.
 */
using UnityEngine;
using System.Collections;

public class LoopAnimation : MonoBehaviour {
    public string name;
    public float time = 10;

    private void Start() {
        StartCoroutine(PlayC());
    }

    private IEnumerator PlayC() {
        while (true) {
            animation.Play(name);
            yield return new WaitForSeconds(time);
        }
    }
}
