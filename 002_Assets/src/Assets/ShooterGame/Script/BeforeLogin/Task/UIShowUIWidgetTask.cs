/*
 * Enables or disables the UI widget found in the pool under the given name.
 */
using UnityEngine;

public class UIShowUIWidgetTask : AbsShooterNormalTask {

	string name;
	bool show = true;

	public UIShowUIWidgetTask(string name, bool show){
		this.name = name;
		this.show = show;
	}
	
	public override void OnProccess() {
		goPool.FindComponent<UIWidget>(name).enabled = show;
	}
}
