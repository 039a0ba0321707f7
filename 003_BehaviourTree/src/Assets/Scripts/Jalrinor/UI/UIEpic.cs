using System.Collections.Generic;
using UnityEngine;

#region 数据结构重定义

/// <summary>
/// UI史记
/// </summary>
public abstract class AbsUIEpic : MonoBehaviour
{
	#region 刻画史记
	/// <summary>
	/// 最终统治者
	/// </summary>
	public AbsUIDominator potentate;

	/// <summary>
	/// 当前部长
	/// </summary>
	public AbsUIMinister minister;

	/// <summary>
	/// 上任部长
	/// </summary>
	public AbsUIMinister lastMinister;

	/// <summary>
	/// 分支统治者
	/// </summary>
	public Dictionary<string, AbsUIDominator> oppositions;

	/// <summary>
	/// 分支部长
	/// </summary>
	public Dictionary<string, AbsUIMinister> ministers;
	#endregion

	#region 人物生成
	/// <summary>
	/// 生成统治者
	/// </summary>
	/// <returns>统治者对象</returns>
	public abstract AbsUIDominator GenOriginator();
	/// <summary>
	/// 生成分支统治者
	/// </summary>
	/// <returns>统治者对象列表</returns>
	public abstract Dictionary<string, AbsUIDominator> GenOppositions();
	/// <summary>
	/// 生成部长
	/// </summary>
	/// <returns>部长对象列表</returns>
	public abstract Dictionary<string, AbsUIMinister> GenMinisters();
	#endregion

	#region MonoBehaviour
	/// <summary>
	/// 开幕
	/// </summary>
	public virtual void Start()
	{
		// 生成分支统治者
		oppositions = GenOppositions();
		// 生成部长
		ministers = GenMinisters();
		// 「原生统治者」登场执政
		Usurp(GenOriginator().Name);
	}
	#endregion

	public virtual AbsUIDominator FindDominator(string dominatorName)
	{
		AbsUIDominator dominator = null;
		oppositions.TryGetValue(dominatorName, out dominator);
		return dominator;
	}

	public virtual AbsUIMinister FindMinister(string ministerName)
	{
		AbsUIMinister minister = null;
		ministers.TryGetValue(ministerName, out minister);
		return minister;
	}

	#region 篡位，退位
	/// <summary>
	/// 「篡位」，只传入篡位者，被篡位者为当前统治者。
	/// </summary>
	/// <param name="usurperName">篡位者</param>
	public virtual void Usurp(string usurperName)
	{
		this.Usurp(usurperName, null);
	}

	/// <summary>
	/// 「篡位」，只传入篡位者，被篡位者为当前统治者。
	/// </summary>
	/// <param name="usurperName">篡位者</param>
	/// <param name="info">额外信息</param>
	public virtual void Usurp(string usurperName, object info)
	{
		AbsUIDominator usurper = FindDominator(usurperName);
		AbsUIDominator usurped = this.potentate;

		this.Usurp(usurper, usurped, info);
	}

	/// <summary>
	/// 「篡位」，是指统治者的更替。被篡位者为空时，取篡位者的前任。
	/// </summary>
	/// <param name="usurperName">篡位者</param>
	/// <param name="usurpedName">被篡位者</param>
	/// <param name="info">额外信息</param>
	public virtual void Usurp(string usurperName, string usurpedName, object info)
	{
		AbsUIDominator usurper = FindDominator(usurperName);
		AbsUIDominator usurped = !string.IsNullOrEmpty(usurpedName) ? FindDominator(usurpedName) : usurper.Predecessor;

		this.Usurp(usurper, usurped, info);
	}

	/// <summary>
	/// 「篡位」，是指统治者的更替。和退位可区分开。
	/// </summary>
	/// <param name="usurper">篡位者</param>
	/// <param name="usurped">被篡位者</param>
	/// <param name="info">额外信息</param>
	public virtual void Usurp(AbsUIDominator usurper, AbsUIDominator usurped, object info)
	{
		if (usurper == usurped) return;
		if (usurper != null) Dev.Log.D("usurper.Name:" + usurper.Name);
		if (usurped != null) Dev.Log.D("usurped.Name:" + usurped.Name);
		if (usurper != null)
		{
			// 篡位者的前任，变为了 被篡位者
			usurper.Predecessor = usurped;
			// 篡位时的影响
			usurper.Usurp(this, usurped, info);
			// 被篡位时的影响
			if (usurped != null)
			{
				usurped.Usuper = usurper;
				usurped.Usurped(this, usurper, info);
			}
			// 当前统治者就是 篡位者
			this.potentate = usurper;
		}
	}
	#endregion

	#region 镇压，解除镇压
	/// <summary>
	/// 「镇压」，由当前统治者的前任镇压当前统治者。
	/// </summary>
	public virtual void Suppress()
	{
		Suppress(null);
	}

	/// <summary>
	/// 「镇压」，由当前统治者的前任镇压当前统治者。
	/// </summary>
	/// <param name="info">额外信息</param>
	public virtual void Suppress(object info)
	{
		AbsUIDominator suppresser = this.potentate.Predecessor;
		AbsUIDominator suppressed = this.potentate;

		this.Suppress(suppresser, suppressed, info);
	}

	/// <summary>
	/// 「镇压」，被镇压者为当前统治者。
	/// </summary>
	/// <param name="suppresserName">镇压者</param>
	/// <param name="info">额外信息</param>
	public virtual void Suppress(string suppresserName, object info)
	{
		AbsUIDominator suppresser = FindDominator(suppresserName);
		AbsUIDominator suppressed = this.potentate;

		this.Suppress(suppresser, suppressed, info);
	}

	/// <summary>
	/// 「镇压」，被镇压者为空时，取镇压者的前任。
	/// </summary>
	/// <param name="suppresserName">镇压者</param>
	/// <param name="suppressedName">被镇压者</param>
	/// <param name="info">额外信息</param>
	public virtual void Suppress(string suppresserName, string suppressedName, object info)
	{
		AbsUIDominator suppresser = FindDominator(suppresserName);
		AbsUIDominator suppressed = !string.IsNullOrEmpty(suppressedName) ? FindDominator(suppressedName) : suppresser.Predecessor;

		this.Suppress(suppresser, suppressed, info);
	}

	/// <summary>
	/// 「镇压」，是指统治者的更替。和篡位可区分开。
	/// </summary>
	/// <param name="suppresser">镇压者</param>
	/// <param name="suppressed">被镇压者</param>
	/// <param name="info">额外信息</param>
	public virtual void Suppress(AbsUIDominator suppresser, AbsUIDominator suppressed, object info)
	{
		if (suppresser == suppressed) return;
		if (suppresser != null) Dev.Log.D("suppresser.Name:" + suppresser.Name);
		if (suppressed != null) Dev.Log.D("suppressed.Name:" + suppressed.Name);
		if (suppresser != null)
		{
			// 镇压时的影响
			suppresser.Suppress(this, suppressed, info);
			// 被镇压时的影响
			if (suppressed != null)
			{
				suppressed.Suppressed(this, suppresser, info);
			}
			// 当前统治者就是 镇压者
			this.potentate = suppresser;
		}
	}
	#endregion

	#region 任职，引退
	/// <summary>
	/// 「任职」，由当前统治者任命部长。
	/// </summary>
	/// <param name="ministerName">被任职者</param>
	public virtual void Assist(string ministerName)
	{
		this.Assist(ministerName, null);
	}

	/// <summary>
	/// 「任职」，由当前统治者任命部长。
	/// </summary>
	/// <param name="ministerName">被任职者</param>
	/// <param name="info">额外信息</param>
	public virtual void Assist(string ministerName, object info)
	{
		AbsUIMinister minister = FindMinister(ministerName);

		this.Assist(potentate, minister, info);
	}

	/// <summary>
	/// 「任职」，是指统治者任命部长。
	/// </summary>
	/// <param name="dominatorName">任职者</param>
	/// <param name="ministerName">被任职者</param>
	/// <param name="info">额外信息</param>
	public virtual void Assist(string dominatorName, string ministerName, object info)
	{
		AbsUIDominator dominator = FindDominator(dominatorName);
		AbsUIMinister minister = FindMinister(ministerName);

		this.Assist(dominator, minister, info);
	}

	/// <summary>
	/// 「任职」，统治者为空时只执行部长功能。
	/// </summary>
	/// <param name="dominator">任职者</param>
	/// <param name="minister">被任职者</param>
	/// <param name="info">额外信息</param>
	public virtual void Assist(AbsUIDominator dominator, AbsUIMinister minister, object info)
	{
		// 设置当前部长
		this.minister = minister;
		// 统治者待遇改变
		if (dominator != null)
		{
			dominator.Assist(this, minister, info);
			// 统治者持有该部长
			dominator.minister = minister;
		}
		// 部长功能执行
		if (minister != null)
		{
			minister.Assist(this, dominator, info);
		}
	}

	/// <summary>
	/// 「引退」，由当前统治者让部长引退。
	/// </summary>
	/// <param name="ministerName">被引退的人</param>
	public virtual void Retire(string ministerName)
	{
		this.Retire(ministerName, null);
	}

	/// <summary>
	/// 「引退」，由当前统治者让部长引退。
	/// </summary>
	/// <param name="ministerName">被引退的人</param>
	/// <param name="info">额外信息</param>
	public virtual void Retire(string ministerName, object info)
	{
		AbsUIMinister minister = FindMinister(ministerName);

		this.Retire(potentate, minister, info);
	}

	/// <summary>
	/// 「引退」，是指统治者让部长引退。
	/// </summary>
	/// <param name="dominatorName">引退者</param>
	/// <param name="ministerName">被引退者</param>
	/// <param name="info">额外信息</param>
	public virtual void Retire(string dominatorName, string ministerName, object info)
	{
		AbsUIDominator dominator = FindDominator(dominatorName);
		AbsUIMinister minister = FindMinister(ministerName);

		this.Retire(dominator, minister, info);
	}

	/// <summary>
	/// 「引退」，是指统治者让部长引退。
	/// </summary>
	/// <param name="dominator">引退者</param>
	/// <param name="minister">被引退者</param>
	/// <param name="info">额外信息</param>
	public virtual void Retire(AbsUIDominator dominator, AbsUIMinister minister, object info)
	{
		// 统治者待遇改变
		if (dominator != null)
		{
			// 记录统治者原有的部长
			this.lastMinister = dominator.minister;
			// 统治者失去该部长
			dominator.Retire(this, minister, info);
			dominator.minister = null;
		}
		// 部长功能取消
		if (minister != null)
		{
			minister.Retire(this, dominator, info);
		}
		// 撤销当前部长
		this.minister = null;
	}
	#endregion
}
#endregion

#region 人物数据结构

/// <summary>
/// UI人物
/// </summary>
public abstract class AbsUICharacter
{
	#region 人物特征
	/// <summary>
	/// 「名字」，不可和其他人物相同。
	/// </summary>
	public virtual string Name { get; set; }
	#endregion

	public AbsUICharacter()
	{
		this.Name = this.KeyName();
	}

	public abstract string KeyName();
}
#endregion

#region 统治者数据结构
/// <summary>
/// UI统治者
/// </summary>
public abstract class AbsUIDominator : AbsUICharacter
{
	#region 关系特征
	/// <summary>
	/// 「前任」，该人物上任前的统治者，可能为空。
	/// </summary>
	public virtual AbsUIDominator Predecessor { get; set; }
	/// <summary>
	/// 「篡位者」，或者「继任者」，取代了该统治者的人物，可能为空。
	/// </summary>
	public virtual AbsUIDominator Usuper { get; set; }
	/// <summary>
	/// 「当前部长」
	/// </summary>
	public AbsUIMinister minister;
	#endregion

	#region 篡位与被篡位
	/// <summary>
	/// 「篡位」 是指成为统治者，所带来的身份影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="usurped">前统治者</param>
	/// <param name="info">额外信息</param>
	public abstract void Usurp(AbsUIEpic epic, AbsUIDominator usurped, object info);

	/// <summary>
	/// 「被篡位」，是指被取代的统治者，所带来的身份影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="usurper">新统治者</param>
	/// <param name="info">额外信息</param>
	public abstract void Usurped(AbsUIEpic epic, AbsUIDominator usurper, object info);
	#endregion

	#region 镇压与被镇压
	/// <summary>
	/// 「镇压」 是指镇压别人，所带来的影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="suppressed">被镇压的人</param>
	/// <param name="info">额外信息</param>
	public abstract void Suppress(AbsUIEpic epic, AbsUIDominator suppressed, object info);

	/// <summary>
	/// 「被镇压」，是指被镇压的人，所带来的影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="suppresser">镇压者</param>
	/// <param name="info">额外信息</param>
	public abstract void Suppressed(AbsUIEpic epic, AbsUIDominator suppresser, object info);
	#endregion

	#region 任职与离职
	/// <summary>
	/// 「任职」是指任命部长所带来的影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="minister">需要任命的对象</param>
	/// <param name="info">额外信息</param>
	public abstract void Assist(AbsUIEpic epic, AbsUIMinister minister, object info);

	/// <summary>
	/// 「离职」是指部长离职所带来的影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="minister">需要开除的对象</param>
	/// <param name="info">额外信息</param>
	public abstract void Retire(AbsUIEpic epic, AbsUIMinister minister, object info);
	#endregion
}
#endregion

#region 部长数据结构
/// <summary>
/// UI部长
/// </summary>
public abstract class AbsUIMinister : AbsUICharacter
{
	#region 任职与离职
	/// <summary>
	/// 「任职」是指为统治者任职所带来的影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="dominator">需要任命的人</param>
	/// <param name="info">额外信息</param>
	public abstract void Assist(AbsUIEpic epic, AbsUIDominator dominator, object info);

	/// <summary>
	/// 「引退」是指从统治者处引退所带来的影响。
	/// </summary>
	/// <param name="epic">UI史记</param>
	/// <param name="dominator">需要引退的人</param>
	/// <param name="info">额外信息</param>
	public abstract void Retire(AbsUIEpic epic, AbsUIDominator dominator, object info);
	#endregion
}
#endregion
