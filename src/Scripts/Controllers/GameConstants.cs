public class GameConstants
{
    public const int GLOBAL_SERIALIZER_VERSION = 3;

    public static readonly FacebookPermissionType[] FACEBOOK_REQUIRED_PERMISSIONS = new FacebookPermissionType[0];
}

public class GameVersion
{
    public const string APP_VERSION = "1.0.0";
}
