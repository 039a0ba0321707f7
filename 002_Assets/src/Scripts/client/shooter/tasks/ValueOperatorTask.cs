/*
 * Applies the operator to each piped hit, or, with OtherCamp, only to items whose camp differs
 * from source's.
 */
using Jalrinor.Tasks;

/// <summary>
/// 对球内的物体(HITS_IN_SPHERE)执行值操作, 操作时物体的目标(Target)为来源.
/// </summary>
public class ValueOperatorTask : AbsNormalTask
{
	public enum SourceType
	{
		All,
		OtherCamp,
	}

	AbsOperator valueOperator;
	SourceType sourceType;
	AbsItem source;

	public ValueOperatorTask(AbsOperator valueOperator, SourceType sourceType, AbsItem source)
	{
		this.valueOperator = valueOperator;
		this.sourceType = sourceType;
		this.source = source;
	}

	public override void OnProccess()
	{
		foreach (AbsItem item in TaskPipe.GetHits(values))
		{
			if (item != null && (sourceType == SourceType.All || item.camp != source.camp))
			{
				// Saves the current Target so that the item's own target is put back after the
				// operator runs.
				AbsItem target = item.Target;
				item.Target = source;
				valueOperator.Operate(item);
				item.Target = target;
			}
		}
	}
}
