/*
 * Slides a banner in on each letter pickup, listing the letters gathered so far, then holds it,
 * slides it back and hides it. Start subscribes to the pickup event and records the resting
 * position before hiding the object. The banner therefore starts out hidden but keeps listening.
 */
using Holoville.HOTween;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LetterCollectNotification : MonoBehaviour
{
	public float targetY;
	
	public UILabel lettersLabel;
	
	private Transform cachedTransform;
	
	private Vector3 defaultLocalPosition;

	private void Start()
	{
		GameEventManager.instance.LetterPickupEvent += new Action<char>(this.OnLetterPickup);
		this.cachedTransform = base.transform;
		this.defaultLocalPosition = this.cachedTransform.localPosition;
		base.gameObject.SetActive(false);
	}
	
	private void OnDestroy()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.LetterPickupEvent -= new Action<char>(this.OnLetterPickup);
		}
	}
	
	private void OnLetterPickup(char letter)
	{
		base.gameObject.SetActive(true);
		// A pickup while the banner is showing restarts the sequence, so the banner stays up two
		// seconds from the latest letter.
		base.StopAllCoroutines();
		base.StartCoroutine(this.ShowLetters());
	}
	
	private CollectLetterTask collectLetterTask
	{
		get
		{
			return MainGame.instance.collectLetterTask;
		}
	}
	
	private IEnumerator ShowLetters()
	{
		// Letters already stored on the task are combined with those picked up in this run.
		List<char> lettersCollected = new List<char>(this.collectLetterTask.lettersCollected);
		lettersCollected.AddRange(MainGame.instance.lettersCollected);
		this.lettersLabel.text = this.collectLetterTask.CreateColoredTextForLabel(lettersCollected);
		Vector3 targetLocalPosition = this.defaultLocalPosition;
		// Only y moves, so the banner slides vertically between its resting spot and targetY.
		targetLocalPosition.y = this.targetY;
		HOTween.To(this.cachedTransform, 0.5f, new TweenParms().Prop("localPosition", targetLocalPosition).Ease(EaseType.EaseOutQuart));
		yield return new WaitForSeconds(2f);
		HOTween.To(this.cachedTransform, 0.5f, new TweenParms().Prop("localPosition", this.defaultLocalPosition).Ease(EaseType.EaseInQuart));
		yield return new WaitForSeconds(0.5f);
		base.gameObject.SetActive(false);
		yield break;
	}
}
