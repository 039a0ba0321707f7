/// <summary>
/// Behaves exactly as IdleAction, inheriting its orbit, blend and shake logic and adding nothing.
/// </summary>
public class MovingAction : IdleAction
{
}
