/// <summary>
/// Achievement states: unlocked is zero, revealed is one and hidden is two.
/// </summary>
public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}
