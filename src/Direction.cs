/// <summary>
/// The way the player, a push or a grab faces; None when there is none.
/// </summary>
public enum Direction {
	None = 0,
	Up,
	Down,
	Left,
	Right
}
