/*
 * Singleton that answers battle-wide questions by scanning CampCommanders, each owning one camp's
 * combatants. Enemies and RandomEnemy use only the first commander whose camp differs from the
 * caller's, while IsClearOtherCamp and Handle cover every other camp.
 */
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

public class GameCommander : SingletonScript<GameCommander> {
	
	public List<CampCommander> campCommanders = new List<CampCommander>();

	public CampCommander FindCampCommander(Camp camp)
	{
		for(int i = 0; i < campCommanders.Count; i ++)
		{
			CampCommander campCommander = campCommanders[i];
			if(campCommander.camp == camp)
			{
				return campCommander;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the combatants of the first other camp, or null when there is no other camp.
	/// </summary>
	public List<AbsCombatantController> Enemies(Camp selfCamp)
	{
		for(int i = 0; i < campCommanders.Count; i ++)
		{
			CampCommander campCommander = campCommanders[i];
			if(campCommander.camp != selfCamp)
			{
				return campCommander.combatants;
			}
		}
		
		return null;
	}
	
	public AbsCombatantController RandomEnemy(Camp selfCamp)
	{
		for(int i = 0; i < campCommanders.Count; i ++)
		{
			CampCommander campCommander = campCommanders[i];
			if(campCommander.camp != selfCamp)
			{
				return campCommander.RandomCombatant();
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// True when no other camp has combatants, and also when the list is empty; null commanders are
	/// skipped.
	/// </summary>
	public bool IsClearOtherCamp(Camp selfCamp)
	{
		for(int i = 0; i < campCommanders.Count; i ++)
		{
			CampCommander campCommander = campCommanders[i];
			if(campCommander != null && campCommander.camp != selfCamp && campCommander.combatants.Count > 0)
			{
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Decides whether this shot finishes the last enemy, counting only other camps whose Done is
	/// true. If target answers IsTarget, its CanKill reply decides. Otherwise the shot counts only
	/// when exactly one enemy is left and target is that combatant or a wrapper around it, and it
	/// can be killed. For example, two camps with one enemy each give a count of 2, so the result
	/// is false.
	/// </summary>
	public bool IsLastShoot(AbsItem source, AbsItem target, int damage)
	{
		int availableCount = 0;
		AbsCombatantController current = null;
		for(int i = 0; i < campCommanders.Count; i ++)
		{
			CampCommander campCommander = campCommanders[i];
			if(campCommander != null && campCommander.Done && campCommander.camp != source.camp)
			{
				availableCount += campCommander.GetAvailableCount();
				if(campCommander.GetAvailableCount() == 1)
				{
					current = campCommander.GetAvailableOne();
		}
	}
		}
		
		if(target != null && target.Handle<bool>(source, MessageType.IsTarget))
		{
			return target.Handle<bool>(source, MessageType.CanKill, damage);
		}
		
		if(availableCount > 1)
		{
			return false;
		}
		
		if(current != null)
		{
			if(current == target || (target is WrapperCombatantController && ((WrapperCombatantController)target).item == current))
			{
				if(availableCount == 1)
		{
					return current.Handle<bool>(source, MessageType.CanKill, damage);
		}
	}
		}
		
		return false;
	}
	
	public void Handle<T>(Camp selfCamp, IMessageHandler source, MessageType messageType, params object[] messages)
	{
		for(int i = 0; i < campCommanders.Count; i ++)
		{
			CampCommander campCommander = campCommanders[i];
			if(campCommander != null && campCommander.camp != selfCamp)
		{
				campCommander.Handle<T>(source, messageType, messages);
		}
	}
}
}
