/*
 * Singleton holding a time scale that Update writes into Time.timeScale every frame, overriding
 * changes made elsewhere.
 */
using UnityEngine;
using Jalrinor.Cs;
using Dev;

public abstract class AbsGameTricker<T> : SingletonScript<T> where T : AbsGameTricker<T>
{
	public float _timeScale = 1;

	public float timeScale{
		get {
			return _timeScale;
		}
		
		set {
			_timeScale = value;
		}
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		Time.timeScale = _timeScale;
	}
}
