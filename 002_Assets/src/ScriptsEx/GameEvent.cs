/*
 * Event payload carrying one game-flow kind plus loose message arguments.
 */
using Jalrinor.Cs;
using Jalrinor.Events;

public class GameEvent : IEvent
{
	public enum GameEventType
	{
		GameInit,
		GameStart,
		GamePause,
		GameContinue,
		GameOver,
		PlayerKilled,
	}
	
	public GameEventType gameEventType;
	public object[] messages;
}
