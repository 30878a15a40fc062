/*
 * Runs the timed extra-life offer. When shown, it fills its title and an encouragement line, then
 * drains a progress bar over four seconds. At zero, it closes itself and tells MainGame the popup
 * is over. The friend passed to Show decides whether the text compares against that friend's high
 * score or the player's own.
 */
using UnityEngine;

public class ExtraLifePopupMenu : MenuElement {
    public LoadingBar progressBar;
    public UILabel titleLabel;
    public UILabel descriptionLabel1;
    public UILabel descriptionLabel2;
    public PlayerPortrait portrait;
    public Social.GameUser friendUser;

    /// <summary>
    /// Lets OnEnable skip the enable that comes before Start; Start then calls OnEnable itself.
    /// </summary>
    bool started;
    float startTime;
    bool paused;

    void OnEnable() {
        if (started) {
            string finalName = Utils.LocalizationUtils.Get(MainGame.instance.selectedPenguin.penguinDescription.name);
            // The name replacement must be set before Get, so the title includes the penguin's
            // localized name.
            Utils.LocalizationUtils.SetTempReplacementText("name", finalName);
            titleLabel.text = Utils.LocalizationUtils.Get("SavePenguin");

            if (portrait != null && friendUser != null) {
                RefreshFriend();
            }
            else {
                RefreshNoFriend();
            }

            progressBar.SetProgress(1f, false);
            startTime = Time.time;
        }
    }

    void RefreshFriend() {
        portrait.SetGameUser(friendUser);

        float myScore = MainGame.instance.score;
        float friendScore = friendUser.GetHighScore(80001);
        // The shortfall is floored: a friend score of 1200 and a current score of 950.5 give 249.
        Utils.LocalizationUtils.SetTempReplacementText("amount", Mathf.FloorToInt(friendScore - myScore).ToString());
        descriptionLabel1.text = Utils.LocalizationUtils.Get("OnlyScoreAmountMoreToBeat");

        // The name replacement is overwritten with the friend's name, which is safe only because
        // the title was already built in OnEnable.
        Utils.LocalizationUtils.SetTempReplacementText("name", friendUser.name);
        descriptionLabel2.text = Utils.LocalizationUtils.Get("PlayersHighScore");
    }

    void RefreshNoFriend() {
        float myPreviousScore = MainController.instance.localPlayer.highScore;
        float currentScore = MainGame.instance.score;
        // Only a previous high score strictly above the current score gets a remaining amount; a
        // tie or a better score shows the extend text.
        if (myPreviousScore > currentScore) {
            Utils.LocalizationUtils.SetTempReplacementText("amount", Mathf.FloorToInt(myPreviousScore - currentScore).ToString());
            descriptionLabel1.text = Utils.LocalizationUtils.Get("OnlyScoreAmountMoreToBeatYourHighScore");
        }
        else {
            descriptionLabel1.text = Utils.LocalizationUtils.Get("ExtendYourHighScoreFurther");
        }
    }

    void Start() {
        started = true;
        OnEnable();
    }

    public void Show() {
        Show(null);
    }

    /// <summary>
    /// A null friend leads to the own-high-score text the next time OnEnable runs.
    /// </summary>
    public void Show(Social.GameUser friendUser) {
        this.friendUser = friendUser;
        menuBase.Activate();
    }

    void Update() {
        if (menuBase.IsActive()) {
            // After any frame in which the menu was inactive, the countdown restarts from a full
            // bar instead of resuming.
            if (paused) {
                paused = false;
                startTime = Time.time;
                progressBar.SetProgress(1f, false);
            }
            else {
                // The bar falls linearly from 1 to 0 over four seconds; one second in gives 0.75.
                float value = 1 - (Time.time - startTime) / 4;
                progressBar.SetProgress(value, true);

                if (value <= 0) {
                    menuBase.Deactivate();
                    MainGame.instance.OnExtraLifePopupCompleted();
                }
            }
        }
        else {
            paused = true;
        }
    }
}
