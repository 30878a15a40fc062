using System.Collections.Generic;

namespace Utils
{
	public abstract class ObjectPool<T>
	{
		public int maxPoolObjects = 10;

		private List<T> pooledObjects = new List<T>();

		public T BorrowObject()
		{
			T borrowedObject;
			int count = pooledObjects.Count;
			if (count > 0)
			{
				borrowedObject = pooledObjects[count - 1];
				pooledObjects.RemoveAt(count - 1);
			}
			else
			{
				borrowedObject = CreateNewObject();
			}
			ActivateObject(borrowedObject);
			return borrowedObject;
		}

		public void ReturnObject(T returnedObject)
		{
			if (pooledObjects.Count < maxPoolObjects)
			{
				DeactivateObject(returnedObject);
				pooledObjects.Add(returnedObject);
			}
			else
			{
				DestroyObject(returnedObject);
			}
		}

		public void Clear()
		{
			foreach (T pooledObject in pooledObjects)
			{
				DestroyObject(pooledObject);
			}
			pooledObjects.Clear();
		}

		public virtual void Destroy()
		{
			Clear();
		}

		protected abstract T CreateNewObject();

		protected virtual void ActivateObject(T objectToActivate)
		{
		}

		protected virtual void DeactivateObject(T objectToDeactivate)
		{
		}

		protected virtual void DestroyObject(T objectToDestroy)
		{
		}
	}

	public abstract class ObjectPoolGroup<K, P, T> where P : ObjectPool<T>
	{
		private Dictionary<K, P> pools = new Dictionary<K, P>();

		public T BorrowObject(K key)
		{
			return GetPool(key).BorrowObject();
		}

		public P GetPool(K key)
		{
			P pool;
			if (!pools.TryGetValue(key, out pool))
			{
				pool = CreateObjectPool(key);
				pools.Add(key, pool);
			}
			return pool;
		}

		public void Clear()
		{
			foreach (P pool in pools.Values)
			{
				pool.Clear();
			}
		}

		public void Destroy()
		{
			foreach (P pool in pools.Values)
			{
				pool.Destroy();
			}
			pools.Clear();
		}

		protected abstract P CreateObjectPool(K key);
	}
}
