/*
 * Keeps a ValueLabel in step with the local player's cash: the value is set once in Start, then
 * again on each CashUpdated event until the object is destroyed.
 */
using UnityEngine;

public class CashBalanceLabel : MonoBehaviour
{
    public ValueLabel valueLabel;

	private void Start()
	{
        // Replaces whatever was assigned in the inspector with a newly added component.
        valueLabel = gameObject.AddComponent<ValueLabel>();
        valueLabel.SetValue(MainController.instance.localPlayer.cash, false);
        MainController.instance.localPlayer.CashUpdated += OnCashUpdated;
	}
    
    private void OnCashUpdated()
    {
        valueLabel.SetValue(MainController.instance.localPlayer.cash, true);   
    }

    private void OnDestroy()
    {
        MainController.instance.localPlayer.CashUpdated -= OnCashUpdated;
    }
}
