/*
 * At Start, sets each listed clip to loop, then repeatedly picks one at random, cross-fades to it
 * through the SoldierAnimation, and waits for that clip's length before picking again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomAnimation : MonoBehaviour {
    public List<string> randomAnims;
    public SoldierAnimation sa;

    private void Start() {
        Animation animation = base.animation;
        for (int i = 0; i < randomAnims.Count; i++) {
            animation[randomAnims[i]].wrapMode = WrapMode.Loop;
        }
        StartCoroutine(Random());
    }

    private IEnumerator Random() {
        while (gameObject != null) {
            // Truncating Range(0, Count - 0.1) yields indices 0 to Count - 1: with 3 clips the
            // largest value is 2.9, giving index 2.
            string animName = randomAnims[(int)UnityEngine.Random.Range(0f, randomAnims.Count - 0.1f)];
            sa.CrossFade(animName);
            yield return new WaitForSeconds(animation[animName].length);
        }
        yield break;
    }
}
