/*
 * Shows the new-user promotion at most once per claim. On start it hides itself if the promotion
 * was already claimed, shows the menu at once if the promotion manager is ready, and otherwise
 * waits for the manager's readyEvent. Showing fills NewUserPromotionMenu with the promotion text
 * and hands any image URL to NewUserPromotionLogo. It then claims the promotion and saves the
 * game, so the promotion counts as claimed as soon as it is displayed.
 */
using UnityEngine;

public class NewUserPromotion : MonoBehaviour
{
    public NewUserPromotionMenu newUserPromotionMenu;
    public NewUserPromotionLogo newUserPromotionLogo;

    void Start ()
    {
        if(NewUserPromotionManager.HasClaimed())
        {
            gameObject.SetActive(false);
        } else if(MainController.instance.newUserPromotionManager.IsReady())
        {
            ShowNewUserPromotionMenu();
        } else
        {
            MainController.instance.newUserPromotionManager.readyEvent += OnReady;
        }
    }

    void OnReady()
    {
        // Unsubscribes first so this handler runs only once per subscription.
        MainController.instance.newUserPromotionManager.readyEvent -= OnReady;

        if (NewUserPromotionManager.HasClaimed())
        {
            gameObject.SetActive(false);
        } else
        {
            ShowNewUserPromotionMenu();
        }
    }

    private void ShowNewUserPromotionMenu()
    {
        PromotionDescription promotionDescription = MainController.instance.newUserPromotionManager.GetValidPromotion();
        // A null promotion leaves the menu inactive and claims nothing.
        if (promotionDescription != null)
        {
            newUserPromotionMenu.Activate();
            newUserPromotionMenu.SetPromotionDescription(promotionDescription);
            if(!string.IsNullOrEmpty(promotionDescription.imageUrl))
            {
                newUserPromotionLogo.SetLogo(promotionDescription.imageUrl);
            }
            MainController.instance.newUserPromotionManager.ClaimValidPromotion();
            MainController.instance.SaveGame();
        }
    }

    void OnDestroy()
    {
        if(MainController.instance.newUserPromotionManager != null)
        {
            MainController.instance.newUserPromotionManager.readyEvent -= OnReady;
        }
    }
}
