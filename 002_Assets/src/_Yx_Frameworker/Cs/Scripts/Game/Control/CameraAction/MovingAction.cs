public class MovingAction : IdleAction
{
}
