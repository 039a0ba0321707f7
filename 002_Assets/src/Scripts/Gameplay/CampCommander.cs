/*
 * Manages one camp's combatants and ties each one's item events back to the commander. It also
 * gates shared actions such as aiming, grenades, heals and RPGs through two sets of tickers:
 * cooldowns and per-owner locks. Update ticks both sets each frame; CanDo consults them, Do starts
 * a cooldown, and Lock and Unlock hold or release a message's lock.
 */
using System.Collections.Generic;
using Jalrinor.Shooter.Messages;
using Jalrinor.Times;
using Jalrinor.Cs;
using UnityEngine;
public class CampCommander : MonoBehaviour, IMessageHandler
{
	public Camp camp;

	public List<AbsCombatantController> combatants = new List<AbsCombatantController>();

	public virtual bool Done
	{
		get
		{
			return true;
		}
	}

	public KeyTickers<MessageType> messageTickers = new KeyTickers<MessageType>();

	public KeyTickers<MessageType> messagelockers = new KeyTickers<MessageType>();

	/// <summary>
	/// Registers a cooldown ticker and a lock ticker for each gated message with its duration; a
	/// message that has neither ticker always fails CanDo.
	/// </summary>
	public virtual void Awake()
	{
		messageTickers.AddTicker(MessageType.Aim, 1f);
		messageTickers.AddTicker(MessageType.UseGrenade, 5f);
		messageTickers.AddTicker(MessageType.UseHeal, 15f);
		messageTickers.AddTicker(MessageType.UseRpg, 15f);
		messagelockers.AddTicker(MessageType.Aim, 2f);
		messagelockers.AddTicker(MessageType.UseGrenade, 5f);
		messagelockers.AddTicker(MessageType.UseHeal, 15f);
		messagelockers.AddTicker(MessageType.UseRpg, 15f);
	}

	public virtual void Update()
	{
		messageTickers.Update();
		messagelockers.Update();
	}

	/// <summary>
	/// Null and duplicate combatants are ignored. Each AbsItem under the combatant is stamped with
	/// this camp and commander before the event subscription, and the AI commander publishes the
	/// new count as og_enemy_count.
	/// </summary>
	public virtual void AddCombatant(AbsCombatantController combatant)
	{
		if (combatant != null && !combatants.Contains(combatant))
		{
			AbsItem[] items = combatant.GetComponentsInChildren<AbsItem>();
			for (int i = 0; i < items.Length; i++)
			{
				items[i].camp = camp;
				items[i].commander = this;
			}
			combatant.onItemEvent += OnCombatantEvent;
			combatants.Add(combatant);
			if (this is AICampCommander) Singleton<GameContext>.Instance.SetKv("og_enemy_count", combatants.Count);
		}
	}

	/// <summary>
	/// Hostages are never removed, so they stay registered. og_enemy_killed rises only when the
	/// removed combatant is in the Die state.
	/// </summary>
	public virtual void RemoveCombatant(AbsCombatantController combatant)
	{
		if (combatants.Contains(combatant) && !(combatant is AIHostageController))
		{
			combatant.onItemEvent -= OnCombatantEvent;
			combatants.Remove(combatant);
			if (this is AICampCommander) Singleton<GameContext>.Instance.SetKv("og_enemy_count", combatants.Count);
			if (this is AICampCommander && combatant.CurrentEnum == CombatantStateType.Die) Singleton<GameContext>.Instance.SetKv("og_enemy_killed", (int enermyKilled) => enermyKilled + 1);
		}
	}

	/// <summary>
	/// A float range up to Count - 0.01, truncated, gives indices 0 to Count - 1: with three
	/// combatants, 0 to 2.99 yields 0, 1 or 2.
	/// </summary>
	public virtual AbsCombatantController RandomCombatant()
	{
		if (combatants.Count <= 0)
		{
			return null;
		}
		return combatants[(int)Random.Range(0f, combatants.Count - 0.01f)];
	}

	public virtual void OnCombatantEvent(AbsItemController<CombatantStateType> combatant, CombatantStateType itemStateType)
	{
		switch (itemStateType)
		{
		case CombatantStateType.Die:
		{
			AbsCombatantController dead = (AbsCombatantController)combatant;
			RemoveCombatant(dead);
			break;
		}
		case CombatantStateType.Disappear:
		case CombatantStateType.DisappearFailed:
			RemoveCombatant((AbsCombatantController)combatant);
			break;
		}
	}

	/// <summary>
	/// The current lock holder passes while its lock runs. Anyone else is refused while the
	/// cooldown runs, and otherwise passes only if the lock ticker reports them visitable.
	/// </summary>
	public virtual bool CanDo(MessageType message, object locker)
	{
		KeyTicker<MessageType> messageTicker = messageTickers.FindTicker(message);
		KeyTicker<MessageType> lockTicker = messagelockers.FindTicker(message);
		if (lockTicker != null && lockTicker.IsRunning() && lockTicker.IsLocker(locker))
		{
			return true;
		}
		if (messageTicker != null && messageTicker.IsRunning())
		{
			return false;
		}
		if (lockTicker != null && lockTicker.IsVisitable(locker))
		{
			return true;
		}
		return false;
	}

	public virtual void Do(MessageType message)
	{
		messageTickers.Trigger(message);
	}

	public virtual void Lock(MessageType message, object locker)
	{
		messagelockers.Trigger(message, locker);
	}

	/// <summary>
	/// Releases the message's lock whatever locker is passed.
	/// </summary>
	public virtual void Unlock(MessageType message, object locker)
	{
		messagelockers.Unlock(message);
	}

	/// <summary>
	/// Forwards the message to every combatant, discards their results and returns default.
	/// </summary>
	public virtual T Handle<T>(IMessageHandler source, MessageType messageType, params object[] messages)
	{
		for (int i = 0; i < combatants.Count; i++)
		{
			combatants[i].Handle<T>(source, messageType, messages);
		}
		return default(T);
	}

	public virtual int GetAvailableCount()
	{
		return combatants.Count;
	}

	public virtual AbsCombatantController GetAvailableOne()
	{
		return combatants[0];
	}
}
