/*
 * On start, asks the ShooterUIManager singleton to move to the state named by stateName.
 */
using UnityEngine;

public class UIStateChanger : MonoBehaviour {

    public string stateName;

	void Start () {
        Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.Next(stateName);
	}
}
