/*
 * Challenge task that tracks earned letters against the letter string of its description. Starting
 * subscribes to LettersEarnedEvent; each non-empty batch is appended to lettersCollected, the
 * letters-left cache is cleared and progress is reported. Progress counts description letters
 * matched by collected letters, and each collected letter matches at most one occurrence. The
 * collected letters are saved as one string after a header and read back from it.
 */
using System.Text;
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Utils;

public class CollectLetterTask : ChallengeTask
{
	public CollectLetterTask(CollectLetterTaskDescription description) : base(description)
	{
	}

	public CollectLetterTaskDescription collectLetterTaskDescription
	{
		get
		{
			return description as CollectLetterTaskDescription;
		}
	}

	protected override void StartImpl()
	{
		GameEventManager.instance.LettersEarnedEvent += OnLettersEarned;
	}

	public override void Stop()
	{
		// The GameEventManager singleton can be null here, and then there is no subscription left
		// to remove.
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.LettersEarnedEvent -= OnLettersEarned;
		}
	}

	void OnLettersEarned(List<char> letters)
	{
		if (letters != null && letters.Count > 0)
		{
			lettersCollected.AddRange(letters);
			InvalidateLettersLeft();
			OnProgress();
		}
	}

	public void InvalidateLettersLeft()
	{
		_lettersLeft = null;
	}
	
	/// <summary>
	/// Cached result of GetLettersLeft; null means stale, and lettersLeft rebuilds it on next read.
	/// </summary>
	List<char> _lettersLeft;
	
	public List<char> lettersLeft
	{
		get
		{
			if (_lettersLeft == null)
			{
				_lettersLeft = GetLettersLeft();
			}
			return _lettersLeft;
		}
	}
	
	/// <summary>
	/// Removes one occurrence per collected letter. For example, letters "AAB" with A, A, A, C
	/// collected leave only B: the third A and the C find no match and are skipped.
	/// </summary>
	List<char> GetLettersLeft()
	{
		List<char> lettersLeft = new List<char>(collectLetterTaskDescription.letters.ToCharArray());
		
		foreach (char letter in lettersCollected)
		{
			int index = lettersLeft.IndexOf(letter);
			if (index != -1)
			{
				lettersLeft.RemoveAt(index);
			}
		}
		
		return lettersLeft;
	}
	
	public override int GetCurrentValue()
	{
		// Each collected letter removes at most one entry, so this stays between 0 and the letter
		// count.
		return collectLetterTaskDescription.letters.Length - lettersLeft.Count;
	}
	
	public override int GetMaxValue()
	{
		return collectLetterTaskDescription.letters.Length;
	}

	public List<char> lettersCollected = new List<char>();

	protected override void WriteSaveDataImpl(BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		writer.Write(new string(lettersCollected.ToArray()));
	}
	
	protected override void ReadSaveDataImpl(BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		lettersCollected = new List<char>(reader.ReadString().ToCharArray());
	}

	public string CreateColoredTextForLabel()
	{
		return CreateColoredTextForLabel(lettersCollected);
	}

	/// <summary>
	/// Each description letter gets a white tag if an unused collected letter matches it, else the
	/// other tag, then the letter and a space. The copied list is consumed so duplicates match
	/// once. For example, "AB" with B collected gives "[121848]A [FFFFFF]B ", since ToUpper also
	/// uppercases the tags.
	/// </summary>
	public string CreateColoredTextForLabel(List<char> lettersCollected)
	{
		StringBuilder buttonText = new StringBuilder();
		List<char> remainingLettersCollected = new List<char>(lettersCollected);

		foreach (var c in collectLetterTaskDescription.letters.ToCharArray())
		{
			int index = remainingLettersCollected.IndexOf(c);
			if (index >= 0)
			{
				buttonText.Append("[ffffff]");
				remainingLettersCollected.RemoveAt(index);
			}
			else
			{
				buttonText.Append("[121848]");
			}
			buttonText.Append(c);
			buttonText.Append(' ');
		}

		return buttonText.ToString ().ToUpper();
	}
}
