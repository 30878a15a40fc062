/*
 * Sets this label to the current game score, floored to a whole number, each time it is enabled.
 */
using UnityEngine;
using Utils;

public class GameOverScoreLabel : MonoBehaviour {
    UILabel label;

    void Awake() {
        label = GetComponent<UILabel>();
    }

    void OnEnable() {
        label.text = Mathf.FloorToInt(MainGame.instance.score).ToString();
    }
}
