/*
 * Singleton handle on the token icon's transform. It registers in Awake and is removed when the
 * object is destroyed.
 */
using UnityEngine;
using Utils;

public class CollectibleTokenIcon : SingletonBehaviour
{
    public Transform cachedTransform;

    private void Awake()
    {
        RegisterInstance();
        cachedTransform = transform;
    }

    public static CollectibleTokenIcon instance
    {
        get
        {
            return GetInstance<CollectibleTokenIcon>();
        }
    }

    private void OnDestroy()
    {
        RemoveInstance();
    }
}
