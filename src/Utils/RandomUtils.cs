using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
	public static class RandomUtils
	{
		public static T PickRandomFromArray<T>(this T[] array)
		{
			if (array == null || array.Length == 0)
			{
				return default(T);
			}
			return array[Random.Range(0, array.Length)];
		}

		public static T PickRandomFromArray<T>(this List<T> list)
		{
			if (list == null || list.Count == 0)
			{
				return default(T);
			}
			return list[Random.Range(0, list.Count)];
		}

		public static float RangeFloat(float min, float max)
		{
			return Random.Range(min, max);
		}

		public static int RangeInt(int min, int max)
		{
			return Random.Range(min, max);
		}

		public static bool RandomBool()
		{
			return Random.Range(0, 2) == 0;
		}

		public static int PickRandomWeightedFloats(float[] weights)
		{
			float totalWeight = 0f;
			int lastIndex = -1;
			for (int i = 0; i < weights.Length; i++)
			{
				if (weights[i] > 0f)
				{
					totalWeight += weights[i];
					lastIndex = i;
				}
			}
			if (lastIndex == -1)
			{
				return -1;
			}

			float random = Random.Range(0f, totalWeight);
			for (int i = 0; i < lastIndex; i++)
			{
				if (weights[i] > 0f)
				{
					if (random < weights[i])
					{
						return i;
					}
					random -= weights[i];
				}
			}
			return lastIndex;
		}

		public static int PickRandomWeightEntry(float[] weights)
		{
			int index = PickRandomWeightedFloats(weights);
			if (index == -1)
			{
				return Random.Range(0, weights.Length);
			}
			return index;
		}
	}

	public class RandomBucket<T>
	{
		private T[] items;
		private List<T> remainingItems = new List<T>();

		public RandomBucket(T[] items)
		{
			this.items = items;
		}

		public T NextItem()
		{
			if (remainingItems.Count == 0)
			{
				remainingItems.AddRange(items);
			}
			int index = Random.Range(0, remainingItems.Count);
			T item = remainingItems[index];
			remainingItems.RemoveAt(index);
			return item;
		}
	}
}
