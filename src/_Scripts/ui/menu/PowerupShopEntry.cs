/*
 * An IAP shop entry that uses the base behaviour unchanged.
 */
using UnityEngine;

public class PowerupShopEntry : IAPShopEntry
{
}
