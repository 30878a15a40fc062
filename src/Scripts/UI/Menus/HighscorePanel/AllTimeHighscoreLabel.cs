using UnityEngine;

/// <summary>
/// Set once in Start, so it does not update while the label stays alive.
/// </summary>
public class AllTimeHighscoreLabel : MonoBehaviour {
    void Start() {
        UILabel highScoreText = GetComponent<UILabel>();
        highScoreText.text = Mathf.FloorToInt(MainController.instance.localPlayer.highScore) + "m"; // We do floor because we don't want people to get confused if their high score was 100.9, and then they passed 100 meters. Having the high score go from 100.9 to 101.2 would be weird, since they technically didn't beat their previous high score
    }
}
