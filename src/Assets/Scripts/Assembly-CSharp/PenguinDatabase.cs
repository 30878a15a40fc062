/*
 * Loads the penguin descriptions from the description database on first access and keeps them in a
 * static list. The other methods copy that cached list, filter it by shop visibility, or search
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PenguinDatabase
{
	private static List<PenguinDescription> _penguinDescriptions;

	public static List<PenguinDescription> penguinDescriptions
	{
		get
		{
			if (_penguinDescriptions == null)
			{
				_penguinDescriptions = DescriptionDatabase.FindDescriptions<PenguinDescription>();
			}
			return _penguinDescriptions;
		}
	}
	
	public static PenguinDescription[] GetAllPenguinDescriptions()
	{
		return penguinDescriptions.ToArray();
	}
	
	public static PenguinDescription[] GetAllPenguinDescriptionsInShop()
	{
		return penguinDescriptions.FindAll(IsPenguinInShop).ToArray();
	}
	
	static private bool IsPenguinInShop(PenguinDescription penguinDescription)
    {
        return !penguinDescription.hideInShop;
    }
	
	/// <summary>
	/// Returns the first cached description whose runtime type is T, or null when none matches.
	/// </summary>
	public static PenguinDescription FindPenguinDescription<T>()
	{
		return penguinDescriptions.Find(delegate(PenguinDescription arg) {
			return arg is T;
		});
	}
}
