/*
 * Builds the soldier's behavior tree in Awake as a selector whose children each pair an evaluater,
 * which decides whether a CombatantStateType state may run, with a ticker that runs it. A pause
 * node comes first. Boss soldiers then get weighted random reactions to the global player state,
 * and these only write NextEnum and messages for the evaluaters after them. Then come one node per
 * state, five skill slots for UseSkill, and None last. Message-based states coordinate through the
 * controller's commander: tickers lock a MessageType while running and unlock, Do and trigger it
 * on leaving, and evaluaters check CanDo and visitability before entering.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Jalrinor.Shooter.Messages;
using Jalrinor.Cs;
using Jalrinor.Shooter.Skills;

public class AISoldierBehaviorTree : AbsCombatantBehaviorTree
{
	/// <summary>
	/// One-shot request polled by Update: when set, the tree is stopped and started again and the
	/// flag is cleared.
	/// </summary>
	public bool restart = false;

	#region Evaluaters
	/// <summary>
	/// Reacts to one value of the global player state by queuing a random state for this combatant,
	/// picked from four weights.
	/// </summary>
	public class PlayerStateEvaluater : AbsEvaluater<ItemInput<CombatantStateType>>
	{
		CombatantStateType playerState;
		float aimWeight;
		float crouchWeight;
		float gotoWeight;
		float skillWeight;
		float totalWeight;
		/// <summary>
		/// Time of the last reaction. It starts at 0, so the first reaction needs Time.time above
		/// 5, and later reactions come at least 5 seconds apart.
		/// </summary>
		float lastTime;
		public PlayerStateEvaluater(CombatantStateType playerState, float aimWeight, float crouchWeight, float gotoWeight, float skillWeight)
		{
			this.playerState = playerState;
			this.aimWeight = aimWeight;
			this.crouchWeight = crouchWeight;
			this.gotoWeight = gotoWeight;
			this.skillWeight = skillWeight;
			// Each weight is the width of its slice of this range, so the weights need not add up
			// to 1.
			totalWeight = aimWeight + crouchWeight + gotoWeight + skillWeight;
		}
		public override bool Evaluate (ItemInput<CombatantStateType> input)
		{
			// Fires only when the player is in the watched state, the 5 second gap has passed,
			// this combatant is not patrolling or in Idle1, and none of last, current or next is
			// Die.
			if (Singleton<GameContext>.Instance.playerState == playerState && Time.time - lastTime > 5 && input.CurrentEnum != CombatantStateType.Patrol && input.CurrentEnum != CombatantStateType.Idle1 && input.CurrentEnum != CombatantStateType.Die && input.LastEnum != CombatantStateType.Die && input.NextEnum != CombatantStateType.Die)
			{
				lastTime = Time.time;
				// Cumulative slices. With weights 0.5, 0.1, 0.2 and 0.4 (total 1.2), a roll of
				// 0.55 lands above 0.5 and at most 0.6, so Crouch is picked.
				float rand = UnityEngine.Random.Range(0, totalWeight);
				if (rand <= aimWeight)
				{
					input.NextEnum = CombatantStateType.Aim;
				}
				else if (rand <= aimWeight + crouchWeight)
				{
					input.NextEnum = CombatantStateType.Crouch;
				}
				else if (rand <= aimWeight + crouchWeight + gotoWeight)
				{
					input.NextEnum = CombatantStateType.Goto;
					// Goto carries a random available blindage from the boss blindage group as its
					// message.
					input.messages = new object[]{AbsSingletonBlindageGroup<BossBlindageGroup>.Instance.RandomAvailableBlindage()};
				}
				else if (rand <= aimWeight + crouchWeight + gotoWeight + skillWeight)
				{
					input.NextEnum = CombatantStateType.UseSkill;
					// UseSkill carries a random skill of the controller as its message.
					input.messages = new object[]{((AbsCombatantController)input.itemController).RandomSkill()};
				}
				// Independent of the roll: the instance watching Goto always ends with NextEnum
				// set to Reload, and any messages written by the roll stay in place.
				if (playerState == CombatantStateType.Goto)
				{
					input.NextEnum = CombatantStateType.Reload;
				}
			}
			// Always false, so this evaluater never claims its node; its only effect is on the
			// input the other evaluaters read.
			return false;
		}
	}

	public class StopEvaluater: AbsEvaluater<ItemInput<CombatantStateType>>
	{
		public override bool Evaluate (ItemInput<CombatantStateType> input)
		{
			// True while game time is frozen (DeltaTimeGame is 0).
			return SingletonScript<GameManager>.Instance.DeltaTimeGame == 0;
		}
	}
	#endregion
	#region Tickers
	/// <summary>
	/// Idle ticker for the pause node; both Tick and Transition just wait one frame.
	/// </summary>
	public class StopTicker: AbsTicker<ItemInput<CombatantStateType>>
	{
		public override IEnumerator Tick (ItemInput<CombatantStateType> input)
		{
			yield return null;
		}
		public override IEnumerator Transition (ItemInput<CombatantStateType> input)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Evaluater for states gated by a MessageType; _Evaluate holds the state-specific test, and
	/// Evaluate runs the shared rules before it.
	/// </summary>
	public class MessageEvaluater: SoldierBehaviorTree.SoldierEvaluater
	{
		public MessageType messageType;
		public MessageEvaluater (CombatantStateType stateType, MessageType messageType) : base(stateType)
		{
			this.messageType = messageType;
		}
		public override bool Evaluate (ItemInput<CombatantStateType> input)
		{
			// Rejects when Die is involved, when a different state is already queued, or when this
			// controller has a ticker for the message that is not visitable now.
			if (input.LastEnum == CombatantStateType.Die ||
				input.CurrentEnum == CombatantStateType.Die ||
				input.NextEnum == CombatantStateType.Die ||
				(input.NextEnum != CombatantStateType.None && !input.NextEnum.Equals(theEnum)) ||
				(input.itemController.messageTickers != null &&
				input.itemController.messageTickers.FindTicker(messageType) != null &&
				!input.itemController.messageTickers.IsVisitable(messageType, input.itemController)))
			{
				return false;
			}
			// Keeps the state once it is queued or running.
			if (input.NextEnum.Equals(theEnum) || input.RunningEnum.Equals(theEnum))
			{
				return true;
			}
			if (theEnum == input.NextEnum && IsHighPriority(theEnum, input.RunningEnum))
			{
				return true;
			}
			// Yields to a queued state that outranks this one.
			if (IsHighPriority(input.NextEnum, theEnum))
			{
				return false;
			}
			return _Evaluate(input);
		}

		public virtual bool _Evaluate (ItemInput<CombatantStateType> input)
		{
			return CanChangeState(input.CurrentEnum);
		}

		/// <summary>
		/// Only Idle, Stand and Crouch can be left for a message state; every other state returns
		/// false.
		/// </summary>
		public virtual bool CanChangeState (CombatantStateType state)
		{
			bool result = false;
			switch (state)
			{
			case CombatantStateType.Idle:
			case CombatantStateType.Stand:
			case CombatantStateType.Crouch:
				result = true;
				break;
			}
			return result;
		}
	}
	
	/// <summary>
	/// Enters Aim by rolling against the character's rage, after picking a target.
	/// </summary>
	public class AimEvaluater: MessageEvaluater
	{
		public AimEvaluater () : base(CombatantStateType.Aim, MessageType.Aim)
		{
		}

		public override bool _Evaluate (ItemInput<CombatantStateType> input)
		{
			bool result = false;
			AbsCombatantController controller = (AbsCombatantController)input.itemController;
			if (input.CurrentEnum != CombatantStateType.Patrol && input.NextEnum != CombatantStateType.Patrol &&
				input.CurrentEnum != CombatantStateType.Idle1 && input.NextEnum != CombatantStateType.Idle1 &&
				input.CurrentEnum != CombatantStateType.TNT && input.NextEnum != CombatantStateType.TNT &&
				input.itemController.commander != null &&
				input.itemController.messageTickers != null &&
				input.itemController.messageTickers.FindTicker(messageType) != null &&
				input.itemController.messageTickers.IsVisitable(messageType, input.itemController) &&
				input.itemController.commander.CanDo(messageType, input.itemController))
			{
				// Picks a new random enemy of another camp on every check that passes the gates,
				// even when the roll below fails.
				input.itemController.Target = SingletonScript<GameCommander>.Instance.RandomEnemy(input.itemController.camp);
				if (input.itemController.Target != null && input.itemController.Target.Handle<bool>(input.itemController, MessageType.IsShow))
				{
					// With rage 0.4 there is a 40% chance against a shown target and 4% (rage
					// times 0.1) against a hidden one or none.
					result = CanChangeState(input.CurrentEnum) && UnityEngine.Random.value < controller.characterInfo.rage;
				}
				else 
				{
					result = CanChangeState(input.CurrentEnum) && UnityEngine.Random.value < controller.characterInfo.rage * 0.1f;
				}
			}
			return result;
		}
	}
	
	public class UseSkillEvaluater: MessageEvaluater
	{
		public int skillIndex;
		public UseSkillEvaluater (int skillIndex) : base(CombatantStateType.UseSkill, MessageType.UseSkill)
		{
			this.skillIndex = skillIndex;
		}
		/// <summary>
		/// Replaces the base Evaluate so that the five skill slots sharing the UseSkill state can
		/// be told apart by tag.
		/// </summary>
		public override bool Evaluate (ItemInput<CombatantStateType> input)
		{
			AbsCombatantController controller = (AbsCombatantController)input.itemController;
			if (messageType == MessageType.UseSkill && input.itemController.started)
			{
				// Once the controller has started, the generic UseSkill type is replaced by this
				// slot's own skill type; after that the check no longer matches, so the lookup
				// happens once.
				messageType = controller.GetSkillType (skillIndex);
			}
			// Unlike the base, this checks only NextEnum for Die, and it also refuses Patrol,
			// Idle1 and TNT.
			if (input.NextEnum == CombatantStateType.Die ||
				(input.NextEnum != CombatantStateType.None &&
				!input.NextEnum.Equals(theEnum)) ||
				(input.CurrentEnum == CombatantStateType.Patrol || input.NextEnum == CombatantStateType.Patrol ||
				input.CurrentEnum == CombatantStateType.Idle1 || input.NextEnum == CombatantStateType.Idle1 ||
				input.CurrentEnum == CombatantStateType.TNT || input.NextEnum == CombatantStateType.TNT))
			{
				return false;
			}
			if (input.NextEnum.Equals(theEnum) || input.RunningEnum.Equals(theEnum))
			{
				// A queued or running UseSkill belongs to this slot only when tags holds exactly
				// this slot's message type, as UseSkillTicker writes it.
				if (input.tags != null && input.tags.Length == 1 &&  input.tags[0] is MessageType && (MessageType)input.tags[0] == messageType)
				{
					return true;
				}
			}
			if (theEnum == input.NextEnum && IsHighPriority(theEnum, input.RunningEnum))
			{
				if (input.tags != null && input.tags.Length == 1 &&  input.tags[0] is MessageType && (MessageType)input.tags[0] == messageType)
				{
					return true;
				}
			}
			if (IsHighPriority(input.NextEnum, theEnum))
			{
				return false;
			}
			// The skill must be available at this index before the commander checks run.
			return controller.IsSkillAvailable(skillIndex) && _Evaluate(input);
		}

		public override bool _Evaluate (ItemInput<CombatantStateType> input)
		{
			bool result = false;
			AbsCombatantController controller = (AbsCombatantController)input.itemController;
			if (input.itemController.commander != null && input.itemController.commander.messagelockers != null && input.itemController.messageTickers != null && input.itemController.messageTickers.FindTicker(messageType) != null)
			{
				// Enters at once when the commander's lockers report this type as locked for this
				// controller; otherwise it must be visitable, allowed by CanDo, reachable from the
				// current state and win the rage roll.
				if (input.itemController.commander.messagelockers.IsLocker(messageType, input.itemController))
				{
					result = true;
				}
				else if (input.itemController.commander.messageTickers.IsVisitable(messageType, input.itemController) && input.itemController.commander.CanDo(messageType, input.itemController))
				{
					result = CanChangeState(input.CurrentEnum) && UnityEngine.Random.value <= controller.characterInfo.rage;
				}
				if (result)
				{
					// On success the commander's ticker for this type is triggered here, before
					// the ticker runs.
					input.itemController.commander.messageTickers.Trigger(messageType, input.itemController);
				}
			}
			return result;
		}
	}
	
	/// <summary>
	/// Ticker that holds the commander lock for its MessageType for as long as the state runs.
	/// </summary>
	public class MessageTicker: ItemStateTicker<CombatantStateType>
	{
		public MessageType messageType;
		public MessageTicker (CombatantStateType theEnum, CombatantStateType nextEnum, MessageType messageType) : base (theEnum, nextEnum)
		{
			this.messageType = messageType;
		}
		public override void TickBefore (ItemInput<CombatantStateType> input)
		{
			// Locks when the state starts; the matching unlock is in TickAfter and Transition.
			input.itemController.commander.Lock(messageType, input.itemController);
		}
		public override void TickAfter (ItemInput<CombatantStateType> input)
		{
			// Release order: unlock, record with Do, then trigger this controller's own ticker for
			// the type.
			input.itemController.commander.Unlock(messageType, input.itemController);
			input.itemController.commander.Do(messageType);
			input.itemController.messageTickers.Trigger(messageType, input.itemController);
		}
		public override IEnumerator Transition (ItemInput<CombatantStateType> input)
		{
			// Transition makes the same release as TickAfter before running the base transition.
			input.itemController.commander.Unlock(messageType, input.itemController);
			input.itemController.commander.Do(messageType);
			input.itemController.messageTickers.Trigger(messageType, input.itemController);
			yield return StartCoroutine(base.Transition (input));
		}
	}

	/// <summary>
	/// Runs skill slot skillIndex and returns to Crouch afterwards.
	/// </summary>
	public class UseSkillTicker: MessageTicker
	{
		public int skillIndex;
		public AbsSkill skill;
		public UseSkillTicker (int skillIndex) : base(CombatantStateType.UseSkill, CombatantStateType.Crouch, MessageType.UseSkill)
		{
			this.skillIndex = skillIndex;
		}
		public override void TickBefore (ItemInput<CombatantStateType> input)
		{
			// Resolves the slot's message type and skill on the first run, mirroring
			// UseSkillEvaluater.
			if (messageType == MessageType.UseSkill)
			{
				AbsCombatantController controller = (AbsCombatantController)input.itemController;
				messageType = controller.GetSkillType(skillIndex);
				skill = controller.GetSkill(skillIndex);
			}
			input.itemController.commander.Lock(messageType, input.itemController);
			// The skill is passed on as the message, and the type is tagged so that only this
			// slot's evaluater keeps the running state.
			input.messages = new object[]{skill};
			input.tags = new object[]{messageType};
			// Grenade and RPG lock each other, so while one is in use the other cannot start.
			if (messageType == MessageType.UseGrenade)
			{
				input.itemController.commander.Lock(MessageType.UseRpg, input.itemController);
			}
			else if (messageType == MessageType.UseRpg)
			{
				input.itemController.commander.Lock(MessageType.UseGrenade, input.itemController);
			}
		}
		public override void TickAfter (ItemInput<CombatantStateType> input)
		{
			// Releases the slot's own type through the base, then the paired Grenade or RPG lock
			// taken in TickBefore.
			base.TickAfter (input);
			if (messageType == MessageType.UseGrenade)
			{
				input.itemController.commander.Unlock(MessageType.UseRpg, input.itemController);
				input.itemController.commander.Do(MessageType.UseRpg);
				input.itemController.messageTickers.Trigger(MessageType.UseRpg, input.itemController);
			}
			else if (messageType == MessageType.UseRpg)
			{
				input.itemController.commander.Unlock(MessageType.UseGrenade, input.itemController);
				input.itemController.commander.Do(MessageType.UseGrenade);
				input.itemController.messageTickers.Trigger(MessageType.UseGrenade, input.itemController);
			}
		}
		public override IEnumerator Transition (ItemInput<CombatantStateType> input)
		{
			// Releases the paired lock here too before the base Transition, which releases the
			// slot's own type.
			if (messageType == MessageType.UseGrenade)
			{
				input.itemController.commander.Unlock(MessageType.UseRpg, input.itemController);
				input.itemController.commander.Do(MessageType.UseRpg);
				input.itemController.messageTickers.Trigger(MessageType.UseRpg, input.itemController);
			}
			else if (messageType == MessageType.UseRpg)
			{
				input.itemController.commander.Unlock(MessageType.UseGrenade, input.itemController);
				input.itemController.commander.Do(MessageType.UseGrenade);
				input.itemController.messageTickers.Trigger(MessageType.UseGrenade, input.itemController);
			}
			yield return StartCoroutine(base.Transition (input));
		}
	}
	#endregion

	public override void Awake ()
	{
		input = new ItemInput<CombatantStateType>();
		input.itemController = GetComponent<AbsItemController<CombatantStateType>>();
		#region Set RootNode
		rootNode = new SelectorNode<ItemInput<CombatantStateType>>();
		// Added first, so the pause check comes before every state node.
		rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new StopEvaluater(), new StopTicker()));
		if (input.itemController is BossSoldierController)
		{
			BossSoldierController controller = (BossSoldierController)input.itemController;
			// Lerp weights scale with level up to 30, and Mathf.Lerp clamps higher levels to 30.
			// At level 15 (t = 0.5) this Goto reaction weighs aim 0.7, crouch 0.1, goto 0.1 and
			// skill 0.1.
			rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Goto, Mathf.Lerp(0.8f, 0.6f, controller.characterInfo.level/30f), Mathf.Lerp(0.2f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.2f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0f, 0.2f, controller.characterInfo.level/30f))));
			rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Crouch, Mathf.Lerp(0.5f, 0.3f, controller.characterInfo.level/30f), Mathf.Lerp(0.1f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.2f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.4f, 0.5f, controller.characterInfo.level/30f))));
			rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Reload, Mathf.Lerp(0.5f, 0.3f, controller.characterInfo.level/30f), Mathf.Lerp(0.1f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.2f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.4f, 0.5f, controller.characterInfo.level/30f))));
			rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Aim, Mathf.Lerp(0.5f, 0.2f, controller.characterInfo.level/30f), Mathf.Lerp(0.3f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.3f, 0.3f, controller.characterInfo.level/30f), Mathf.Lerp(0.2f, 0.2f, controller.characterInfo.level/30f))));
			rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.Attack, Mathf.Lerp(0.5f, 0.2f, controller.characterInfo.level/30f), Mathf.Lerp(0.3f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.3f, 0.1f, controller.characterInfo.level/30f), Mathf.Lerp(0.2f, 0.4f, controller.characterInfo.level/30f))));
			rootNode.AddChild(new ActionNode<ItemInput<CombatantStateType>>(new PlayerStateEvaluater(CombatantStateType.UseSkill, Mathf.Lerp(0.1f, 0.3f, controller.characterInfo.level/30f), Mathf.Lerp(0.1f, 0, controller.characterInfo.level/30f), Mathf.Lerp(0.8f, 0.5f, controller.characterInfo.level/30f), Mathf.Lerp(0f, 0.1f, controller.characterInfo.level/30f))));
		}
		// Enum.GetValues lists values in ascending order, and OrderBy on a bool key is stable, so
		// every state keeps that order and None (key true) moves to the end.
		foreach (CombatantStateType theEnum in Enum.GetValues(typeof(CombatantStateType)).Cast<CombatantStateType>().OrderBy(e => e == CombatantStateType.None))
		{
			switch (theEnum)
			{
			case CombatantStateType.Attack:
				// Attack is followed by Crouch.
				ActionNode<ItemInput<CombatantStateType>> attackNode = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum), new ItemStateTicker<CombatantStateType>(CombatantStateType.Attack, CombatantStateType.Crouch));
				rootNode.AddChild(attackNode);
				break;
			case CombatantStateType.Aim:
				// Aim is gated by messages and leads to Attack.
				ActionNode<ItemInput<CombatantStateType>> aimNode = new ActionNode<ItemInput<CombatantStateType>>(new AimEvaluater(), new MessageTicker(CombatantStateType.Aim, CombatantStateType.Attack, MessageType.Aim));
				rootNode.AddChild(aimNode);
				break;
			case CombatantStateType.Crouch:
			case CombatantStateType.Change:
			case CombatantStateType.Reload:
				// These tickers get no next state, unlike the other nodes.
				ActionNode<ItemInput<CombatantStateType>> stateNode = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum), new ItemStateTicker<CombatantStateType>(theEnum));
				rootNode.AddChild(stateNode);
				break;
			case CombatantStateType.UseSkill:
				// Five skill slots, indices 0 to 4, all sharing the UseSkill state.
				var skill0Node = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(0), new UseSkillTicker(0));
				var skill1Node = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(1), new UseSkillTicker(1));
				var skill2Node = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(2), new UseSkillTicker(2));
				var skill3Node = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(3), new UseSkillTicker(3));
				var skill4Node = new ActionNode<ItemInput<CombatantStateType>>(new UseSkillEvaluater(4), new UseSkillTicker(4));
				rootNode.AddChild(skill0Node);
				rootNode.AddChild(skill1Node);
				rootNode.AddChild(skill2Node);
				rootNode.AddChild(skill3Node);
				rootNode.AddChild(skill4Node);
				break;
			default:
				// Every other state, None included, uses the plain soldier evaluater and falls
				// back to Crouch.
				AbsNode<ItemInput<CombatantStateType>> node = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum), new ItemStateTicker<CombatantStateType>(theEnum, CombatantStateType.Crouch));
				rootNode.AddChild(node);
				break;
			}
		}
		#endregion
		// The base Awake runs last, after input and rootNode are set.
		base.Awake ();
	}

	void Update ()
	{
		// Clears the flag before restarting, so each request restarts the tree once.
		if (restart)
		{
			restart = false;
			StopBt ();
			StartBt ();
		}
	}
}
