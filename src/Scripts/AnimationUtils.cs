/*
 * Coroutine helper that yields one frame at a time until the given Animation stops playing.
 */
using UnityEngine;
using System.Collections;

public class AnimationUtils {

    public static IEnumerator WaitForAnimationToStop(Animation animation)
    {
        while (animation.isPlaying)
        {
            yield return null;
        }
    }
}
