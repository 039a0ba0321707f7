/*
 * Drives an object through a state machine held by a behaviour tree component on the same
 * GameObject. The state properties read the tree's input, and the ChangeState, RestartWithState
 * and InterruptState methods write the next state and its messages into it. OnTick and
 * OnTransition are the coroutines that subclasses override for each state.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

using Jalrinor.Shooter.Messages;
using Jalrinor.Tools;
using Jalrinor.Cs;
using Jalrinor.Cs.Extesions;
using Jalrinor.Times;

/// <summary>
/// 物体控制器基类(一般是有限的异步状态机控制器)
/// 注：直接继承该类时，物理，AI，射击等等模块默认开启的
/// </summary>
public abstract class AbsItemController<TEnum> : AbsItem
	where TEnum : struct, IComparable, IFormattable, IConvertible
{
    //事件
    public delegate void OnItemEvent<T1>(AbsItemController<T1> item, T1 itemStateType) where T1 : struct, IComparable, IFormattable, IConvertible;

    public bool started = false;
    /// <summary>
    /// Shares the behaviour tree's SKIP marker for this controller's input type.
    /// </summary>
    public static readonly object SKIP = Jalrinor.Ai.BehaviorTree.AbsBehaviorTree<ItemInput<TEnum>>.SKIP;

	//计数器管理器
    public KeyTickers<MessageType> messageTickers;

    //行为树
    public AbsItemBehaviorTree<TEnum> behaviorTree;

    //事件
    public OnItemEvent<TEnum> onItemEvent;

    /// <summary>
    /// These properties dereference behaviorTree directly, so they throw if Awake found no tree
    /// component.
    /// </summary>
    public virtual TEnum LastEnum { get { return behaviorTree.input.LastEnum; } }
    public virtual TEnum TempLastEnum { get { return behaviorTree.input.TempLastEnum; } }
    public virtual TEnum CurrentEnum { get { return behaviorTree.input.CurrentEnum; } }
    public virtual TEnum RunningEnum { get { return behaviorTree.input.RunningEnum; } }

    public virtual TEnum NextEnum { get { return behaviorTree.input.NextEnum; } set { behaviorTree.input.NextEnum = value; } }

    public override void Awake()
    {
        // The base Awake runs first so that selfTransform and bodies exist before the tree is
        // looked up.
        base.Awake();

        //获取行为树组件
        behaviorTree = GetComponent<AbsItemBehaviorTree<TEnum>>();

        //创建计数器管理器
        messageTickers = new KeyTickers<MessageType>();

        //创建计数器
        messageTickers.AddTicker(MessageType.Aimed, 1);
    }

    public virtual void Start()
    {
        started = true;
    }

	//改变当前状态
	public virtual void ChangeState(TEnum itemStateType, params object[] messages)
	{
		if (behaviorTree != null && behaviorTree.input != null)
		{
			// Only queues the next state. The running tree picks it up on its own schedule, and
			// the call does nothing if there is no tree or input.
			behaviorTree.input.NextEnum = itemStateType;
			behaviorTree.input.messages = messages;
		}
	}

	//重启改变当前状态
    public virtual void RestartWithState(TEnum itemStateType, params object[] messages)
    {
        if (behaviorTree != null && behaviorTree.input != null)
        {
            // Stops the tree and clears the current node and both coroutines before restarting, so
            // the tree starts again from the queued state.
            behaviorTree.StopBt();
            behaviorTree.input.NextEnum = itemStateType;
            behaviorTree.input.messages = messages;

            //释放
            behaviorTree.currentNode = null;
            behaviorTree.currentTickCoroutine = null;
            behaviorTree.currentTransitionCoroutine = null;

            behaviorTree.StartBt();
        }
    }

	//打断状态
	public virtual void InterruptState(TEnum itemStateType, params object[] messages)
	{
        if (behaviorTree != null && behaviorTree.input != null)
        {
            // Unlike RestartWithState, this leaves currentTransitionCoroutine set and clears only
            // the node and the tick coroutine.
            behaviorTree.StopBt();
            behaviorTree.input.NextEnum = itemStateType;
            behaviorTree.input.messages = messages;

            //释放
            behaviorTree.currentNode = null;
            behaviorTree.currentTickCoroutine = null;

            behaviorTree.StartBt();
        }
	}

	//执行行为Tick
	public virtual IEnumerator OnTick(TEnum stateType, ItemInput<TEnum> input)
	{
		// By default each state waits one frame and then ends.
		yield return null;
	}

	//执行行为切换
	public virtual IEnumerator OnTransition(TEnum stateType, ItemInput<TEnum> input)
	{
		yield return null;
	}
}
