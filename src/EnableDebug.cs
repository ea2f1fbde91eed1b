/// <summary>
/// Debug mode and the steps of its unlock, releasing p, o, o, p in turn.
/// </summary>
public static class EnableDebug {
	public static bool isDebugMode = false;
	public static bool pressedP1 = false;
	public static bool pressedO1 = false;
	public static bool pressedO2 = false;
	public static bool pressedP2 = false;
}
