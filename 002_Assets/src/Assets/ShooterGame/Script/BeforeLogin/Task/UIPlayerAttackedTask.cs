/*
 * On a player hit, plays the blood overlay fade, sometimes blurs the player camera, and lights one
 * of four screen-edge arrows from the attacker's screen position when the item is known.
 */
using UnityEngine;
using Jalrinor.Cs;

public class UIPlayerAttackedTask : AbsShooterNormalTask 
{
	AbsItem item;
	
	public UIPlayerAttackedTask(AbsItem item){
		this.item = item;
	}
	
	public override void OnProccess()
	{
		TweenAlpha ta = goPool.FindComponent<TweenAlpha>("blood");
		ta.ResetToBeginning();
		ta.enabled = true;
		
		// blur effect
		if(UnityEngine.Random.value > 0.8f){
			goPool.FindComponent<BlurEffectWrapper>("PlayerCamera").Begin();
		}

		// blood arrow
		if(item != null){
			Vector2 v = UnityEngine.Camera.main.WorldToScreenPoint(item.transform.position);
			string widgetTag = "bloodarrow_01";
			// Horizontal offset is checked first: a point 50 px right of and 200 px below centre
			// picks bloodarrow_04; within 10 px on both axes it keeps bloodarrow_01.
			if(v.x - Screen.width / 2f > 10){
				widgetTag = "bloodarrow_04";
			}else if(v.x - Screen.width / 2f < -10){
				widgetTag = "bloodarrow_02";
			}else if(v.y- Screen.height / 2f < -10){
				widgetTag = "bloodarrow_03";
			}else if(v.y- Screen.height / 2f > 10){
				widgetTag = "bloodarrow_01";
			}
			TweenAlpha ta2 = goPool.FindComponent<TweenAlpha>(widgetTag);
			ta2.ResetToBeginning();
			ta2.duration = 0.5f;
			ta2.enabled = true;
		}
	}
}
