/// <summary>
/// Achievement kinds: standard is zero and incremental is one.
/// </summary>
public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}
