/*
 * Drives a Facebook connect prompt. On enable, it shows the login panel and listens for login
 * events. Connect requests publish permission and switches to the loading panel. A successful
 * login fires loginCompleteEvent and hides the widget, while a failed one shows the login panel
 * again.
 */
using System;
using UnityEngine;

public class FacebookConnectWidget : MonoBehaviour {
    public GameObject loginPanel;
    public GameObject loadingPanel;

    ConnectToFacebookButton connectButton;

    void Start() {
        connectButton = GetComponentInChildren<ConnectToFacebookButton>();
        // The child button is given this widget so its clicks reach Connect.
        connectButton.SetWidget(this);
    }

    void OnEnable() {
        PrepareConnect();
    }

    void PrepareConnect() {
        FacebookAccess.loginEvent += OnLoginEvent;
        
        loginPanel.SetActive(true);
        loadingPanel.SetActive(false);
    }

    public void Connect() {
        FacebookAccess.EnsurePermissions(new FacebookPermissionType[]{FacebookPermissionType.publish_actions});
        loadingPanel.SetActive(true);
        loginPanel.SetActive(false);
    }

    void OnLoginEvent(bool isLoggedIn) {
        // The handler removes itself on each result; a failure adds it back through
        // PrepareConnect.
        FacebookAccess.loginEvent -= OnLoginEvent;
        if (isLoggedIn) {
            EventExtension.ActionExtension.Fire(loginCompleteEvent);
            gameObject.SetActive(false);
        }
        else {
            PrepareConnect();
        }
    }

    void OnDisable() {
        FacebookAccess.loginEvent -= OnLoginEvent;
    }

    public event Action loginCompleteEvent;
}
