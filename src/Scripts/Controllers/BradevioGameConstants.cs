/*
 * Holds compile-time settings shared across the game: promo claim endpoints, ad spacing and reward
 * amounts, preference key names, screenshot output size, starting currency and caps.
 */
using UnityEngine;

public class BradevioGameConstants
{
    private const string PROMO_PRIMARY_BASE_URL = "https://promo.example/";
    private const string PROMO_SECONDARY_BASE_URL = "https://promo-proxy.example/";

    /// <summary>
    /// Each claim endpoint is a base address joined with a fixed path at compile time, giving a
    /// primary and a secondary endpoint.
    /// </summary>
    public const string PROMO_PRIMARY_CLAIM_URL = PROMO_PRIMARY_BASE_URL + "claim";
    public const string PROMO_SECONDARY_CLAIM_URL = PROMO_SECONDARY_BASE_URL + "claim";

    public const int MIN_MINUTES_BETWEEN_INTERSTITIAL_ADS = 30;

    public const int DEFAULT_VIDEO_AD_REWARD_COINS = 500;

    public const string PREF_INTRO_PLAYED = "IntroPlayed";
	public const string PREF_FRIEND_MARKER = "friendmarker";
    public const string PREF_FRIEND_MARKER_FACEBOOK = "facebook";
    public const string PREF_FRIEND_MARKER_GAMECENTER = "gamecenter";

    public const string PREF_TUTORIAL = "tutorial";

    /// <summary>
    /// Output path and a 512 by 512 render size for screenshots.
    /// </summary>
    public const string SCREENSHOT_FILE_NAME = "temp/screenshot.png";
    public const int SCREENSHOT_RENDER_WIDTH = 512;
    public const int SCREENSHOT_RENDER_HEIGHT = 512;

    public const int DEFAULT_COINS = 1000;
    public const int DEFAULT_CASH = 30;

    public const int POWERUP_MAX_COUNT = 99;

    public const int SPIN_COIN_BONUS = 10;

	public const float FRIEND_MARKER_APPEAR_DISTANCE_THRESHOLD = 500.0f;
	
	public const int MAX_FRIEND_ENERGY = 6;
}
