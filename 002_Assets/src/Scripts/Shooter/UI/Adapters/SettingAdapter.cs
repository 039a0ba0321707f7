/*
 * Binds the settings panel to the game context. Awake wires each toggle's On and Off events and
 * the slider's change event to the matching setting, then calls Reset to load the stored values
 * into the controls. The slider value is shown as a whole-number percentage.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

public class SettingAdapter : MonoBehaviour 
{
	public YxUIToggle musicToggle;
	public YxUIToggle soundToggle;
	public YxUIToggle notifyToggle;

	public UISlider controllSlider;
	public UILabel controllLabel;

	private void Awake()
	{
		musicToggle.On += () =>{
			Singleton<GameContext>.Instance.setting_music = true;
		};
		musicToggle.Off += () =>{
			Singleton<GameContext>.Instance.setting_music = false;
		};
		soundToggle.On += () =>{
			Singleton<GameContext>.Instance.setting_sound = true;
		};
		soundToggle.Off += () =>{
			Singleton<GameContext>.Instance.setting_sound = false;
		};
		notifyToggle.On += () =>{
			Singleton<GameContext>.Instance.setting_notification = true;
		};
		notifyToggle.Off += () =>{
			Singleton<GameContext>.Instance.setting_notification = false;
		};
		
		
		EventDelegate.Add(controllSlider.onChange,OnControllChange);

		Reset();
	}


	public void Reset()
	{
		// Each toggle is driven through OffClick when its stored setting is true and through
		// OnClick when it is false.
		if(Singleton<GameContext>.Instance.setting_music)
		{
			musicToggle.OffClick(null,null);
		}
		else
		{
			musicToggle.OnClick(null,null);
		}
		
		if(Singleton<GameContext>.Instance.setting_sound)
		{
			soundToggle.OffClick(null,null);
		}
		else
		{
			soundToggle.OnClick(null,null);
		}
		
		if(Singleton<GameContext>.Instance.setting_notification)
		{
			notifyToggle.OffClick(null,null);
		}
		else
		{
			notifyToggle.OnClick(null,null);
		}

		controllSlider.value = Singleton<GameContext>.Instance.setting_controll;

		// Truncates rather than rounds, so a value of 0.456 shows "45".
		controllLabel.text = ((int)(controllSlider.value * 100)).ToString();
	}

	public void OnControllChange()
	{
		Singleton<GameContext>.Instance.setting_controll = controllSlider.value;
		controllLabel.text = ((int)(controllSlider.value * 100)).ToString();
	}
}
