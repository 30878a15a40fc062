public enum AnalyticsKeyType
{
    LocalyticsAPIKey
}
