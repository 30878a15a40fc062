/*
 * Forwards clicks to the FacebookConnectWidget that registered itself through SetWidget.
 */
using UnityEngine;

public class ConnectToFacebookButton : MonoBehaviour {
    FacebookConnectWidget facebookWidget;

    public void SetWidget(FacebookConnectWidget facebookWidget) {
        this.facebookWidget = facebookWidget;
    }

    void OnClick() {
        facebookWidget.Connect();
    }
}
