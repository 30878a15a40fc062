/*
 * Singleton handle on the coin icon's transform. It registers in Start, later than
 * CollectibleTokenIcon, which registers in Awake, and it unregisters when destroyed.
 */
using UnityEngine;
using Utils;

public class CoinIcon :SingletonBehaviour
{
    public Transform cachedTransform;

    private void Awake()
    {
        cachedTransform = transform;
    }

    private void Start()
    {        
        RegisterInstance();
    }

    public static CoinIcon instance
    {
        get
        {
            return GetInstance<CoinIcon>();
        }
    }

    private void OnDestroy()
    {
        RemoveInstance();
    }
}
