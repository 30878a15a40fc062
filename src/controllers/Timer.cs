/*
 * Waits duration seconds after Start, invokes callback, then removes itself; TimerUtils adds and
 * cancels these components.
 */
using UnityEngine;
using System;
using System.Collections;

public class Timer : MonoBehaviour
{
	public float duration;
	public Action callback;
	
	private void Start()
	{
		StartCoroutine(StartTimer());
	}
	
	private IEnumerator StartTimer()
	{
		yield return new WaitForSeconds(this.duration);
		callback();
		Destroy(this);
	}
}
