public enum AnalyticsKeyType
{
	LocalyticsAPIKey
}
