public enum DailyRewardType
{
	CONSECUTIVE,
	CUMULATIVE_MONTHLY
}
