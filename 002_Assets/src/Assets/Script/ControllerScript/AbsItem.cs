/*
 * Base for scene objects that belong to a camp, handle typed messages and keep named values in a
 * ValueDict. Generic Handle turns a MessageType into a SwitchMessage, passes it to the overridable
 * Handle, and returns the message's result. Set runs the OnValueDictChange hook before storing, so
 * a subclass can adjust a value before it is written.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Jalrinor.LL;
using Jalrinor.Tools;
using Jalrinor.Cs;
using Jalrinor.Cs.Extesions;
using Jalrinor.Shooter.Messages;
using Jalrinor.Excel;

/// <summary>
/// 物体控制器(玩家，敌人都是物体)
/// 注：直接继承该类的,物理，AI是关闭的
/// </summary>
public abstract class AbsItem : MonoBehaviour, IMessageHandler
{
	//阵营
	public Camp camp;
	//阵营指挥官
	public CampCommander commander;
	//身体
	public Transform selfTransform;
	//身体部位，默认身体为他自身
	public List<Transform> bodies;
	//target(方便调试查看)
	public virtual AbsItem Target { get; set; }

	//值集合
	protected ValueDict valueDict = new ValueDict();

	public virtual void Awake()
	{
		// Caches the transform and makes it the first body part, so RandomBody has a part to
		// return unless bodies is later cleared.
		selfTransform = transform;
		bodies = new List<Transform>();
		bodies.Add(selfTransform);
	}

	public virtual T Handle<T>(IMessageHandler source, MessageType messageType, params object[] messages)
	{
		var switchMessage = ShooterMessageHelper.OnMessage<T>(messageType, messages);
		Handle(source, switchMessage, messages);
		return switchMessage.result;
	}

	public virtual void Handle(IMessageHandler source, MessageType messageType, params object[] messages)
	{
		// Routes through the generic path with int as the result type and drops the result.
		Handle<int>(source, messageType, messages);
	}

	public virtual void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
	{ 
	}

	/// <summary>
	/// 随机取得一个身体部分
	/// </summary>
	/// <returns></returns>
	public Transform RandomBody()
	{
		if (bodies != null && bodies.Count > 0)
		{
			// The float Range can return its upper bound, so subtracting 0.01 keeps the truncated
			// index below Count. With 3 parts the value is at most 2.99, which gives index 2.
			return bodies[(int)UnityEngine.Random.Range(0, bodies.Count - 0.01f)];
		}
		return null;
	}

	//***************************************** 值操作部分 *****************************************
	public virtual T Get<T>(string key)
	{
		return valueDict.Get<T>(key);
	}

	public virtual T GetWithParams<T>(string key, params object[] objects)
	{
		// The extra objects are ignored here and only the key is used.
		return valueDict.Get<T>(key);
	}

	public virtual void Set<T>(string key, T value, [Optional]T oldValue, AbsOperator valueOperator = null)
	{
		// The hook gets value by ref and runs before the write, so whatever it sets is what gets
		// stored.
		OnValueDictChange<T>(key, ref value, oldValue, valueOperator);
		valueDict.Set<T>(key, value);
	}

	public virtual void OnValueDictChange<T>(string key, ref T value, [Optional]T oldValue, AbsOperator valueOperator = null)
	{ 
		
	}
}
