/*
 * Promo popup for one IAP, which it shows in its shop entry. When the IAP's requirements can
 * become unsatisfied, the popup creates a dispatcher and closes the menu once the dispatcher
 * raises its event. The dispatcher is destroyed and dropped on disable.
 */
using UnityEngine;
using Requirements;

public class IAPPromoPopup : MenuElement
{
    public IAPShopEntry entry;
    public IAPDescription iapDescription;

    RequirementEventDispatcher requirementUnsatisfyEventDispatcher;

    void OnDisable()
    {
        if(requirementUnsatisfyEventDispatcher != null)
        {
            requirementUnsatisfyEventDispatcher.Destroy();
            requirementUnsatisfyEventDispatcher = null;
        }
    }

    public void SetIAPDescription(IAPDescription iapDescription)
    {
        this.iapDescription = iapDescription;
        entry.SetIAP(iapDescription);

        // No requirements, or requirements that cannot become unsatisfied, need no dispatcher.
        if(iapDescription.requirements != null && iapDescription.requirements.PossibleToUnsatisfy(null))
        {
            requirementUnsatisfyEventDispatcher = iapDescription.requirements.CreateUnsatisfyEventDispatcher(null);
            requirementUnsatisfyEventDispatcher.RequirementSatisfyEvent += OnRequirementUnsatisfyEvent;
        }
    }

    void OnRequirementUnsatisfyEvent(Requirement requirement)
    {
        menuBase.Deactivate();
    }
}
