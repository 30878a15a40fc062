/*
 * Hides itself at start where Tapjoy is not supported; otherwise a click opens the Tapjoy offer
 * wall.
 */
using UnityEngine;

public class TapjoyOfferwallButton : MenuElement
{
    void Start () {
        if (!Tapjoy.IsSupported())
        {
            gameObject.SetActive(false);
        }
    }

    private void OnClick() {
        Tapjoy.ShowOffers();
    }
}
