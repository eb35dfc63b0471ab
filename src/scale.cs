/// <summary>
/// The factor CreatObstacles scales segment offsets by; level offsets are in world units.
/// </summary>
public static class scale
{
	public static float worldScale = 1f;
}
