/*
 * Keeps one registered instance per concrete subclass in a static dictionary keyed by GetType().
 * GetInstance<T> returns the registered object, or null if none is registered.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Utils
{
	public class SingletonBehaviour : MonoBehaviour
	{
		private static Dictionary<Type, SingletonBehaviour> instances = new Dictionary<Type, SingletonBehaviour>();
		
		protected void RegisterInstance()
		{
			Type thisType = GetType();
			// Dictionary.Add throws if a second instance of the same type registers before the
			// first is removed.
			instances.Add(thisType, this);
		}

		protected void RemoveInstance()
		{
			Type thisType = GetType();
			instances.Remove(thisType);
		}

		protected static T GetInstance<T>() where T : SingletonBehaviour
		{
			SingletonBehaviour instance;
			instances.TryGetValue(typeof(T), out instance);
			return instance as T;
		}
	}
}
