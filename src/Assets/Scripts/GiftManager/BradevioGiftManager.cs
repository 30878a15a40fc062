/*
 * On Awake, adds a GiftManager that uses BradevioGiftLogic to this object, then disables itself.
 */
using UnityEngine;

public class BradevioGiftManager : MonoBehaviour
{
	void Awake()
	{
		GiftManager giftManager = gameObject.AddComponent<GiftManager>();
		giftManager.SetLogic(new BradevioGiftLogic());
		enabled = false;
	}
}
