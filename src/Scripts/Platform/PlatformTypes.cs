public enum RuntimePlatformGroup
{
    ALL,
    ANDROID,
    IOS,
    WP8,
    OTHERS
}

public enum AppStoreIDType
{
    ITUNES_APPLE_ID,
    GOOGLE_PLAY,
    WP8_APP_ID
}
