/// <summary>
/// Board time window: today is zero, week is one and all time is two.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
