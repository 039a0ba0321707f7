/*
 * Spins a wheel so that it stops on a weighted random sector or on a chosen one. Start fills the
 * list with eight equal sectors and hooks the NGUI click, and a click while idle calls Random.
 * Random and Goto turn a sector's midpoint, measured in displayWeight units, into an angle. They
 * pass Rotate a distance of targetAngles minus that angle, and Rotate starts the RotateC
 * coroutine, which speeds up, cruises and slows down the z rotation frame by frame. isRotating is
 * true for the whole run of that coroutine, which blocks new clicks, and OnDisable clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISlyder : MonoBehaviour {

	/// <summary>
	/// One sector of the wheel: displayWeight sets its share of the 360 degrees, and randomWeight
	/// sets its odds of being drawn.
	/// </summary>
	public class SlyderItem {
		public int displayWeight;
		public int randomWeight;

		public SlyderItem(int displayWeight, int randomWeight) {
			this.displayWeight = displayWeight;
			this.randomWeight = randomWeight;
		}
	}

	public Transform theTransform;
	public List<SlyderItem> slyderItems;

	public float targetVelocity = 400;
	public float acc = 200;
	public float dec = 10;
	public float targetAngles = 360 * 12;

	bool isRotating;

	void Start() {
		if(theTransform == null) {
			theTransform = transform;
		}
		// Replaces whatever list was there with eight sectors of weight 2, so each covers 360 * 2
		// / 16 = 45 degrees and has a 1/8 chance.
		slyderItems = new List<SlyderItem>();
		slyderItems.Add(new SlyderItem(2, 2));
		slyderItems.Add(new SlyderItem(2, 2));
		slyderItems.Add(new SlyderItem(2, 2));
		slyderItems.Add(new SlyderItem(2, 2));

		slyderItems.Add(new SlyderItem(2, 2));
		slyderItems.Add(new SlyderItem(2, 2));
		slyderItems.Add(new SlyderItem(2, 2));
		slyderItems.Add(new SlyderItem(2, 2));

		UIEventListener.Get(gameObject).onClick += OnClick;
	}

	void OnDisable() {
		isRotating = false;
	}

	void OnClick(GameObject go) {
		if(!isRotating) {
			Random();
		}
	}

	public void Random() {
		int totalDisplayWeight = 0;
		int totalRandomWeight = 0;
		for(int i = 0; i < slyderItems.Count; i++) {
			SlyderItem slyderItem = slyderItems[i];
			totalDisplayWeight += slyderItem.displayWeight;
			totalRandomWeight += slyderItem.randomWeight;
		}

		// Range(int, int) excludes its upper bound, so random lies in [0, total), and the first
		// sector whose running randomWeight sum exceeds it wins.
		int random = UnityEngine.Random.Range(0, totalRandomWeight);

		int tmpDisplayWeight = 0;
		int tmpRandomWeight = 0;
		for(int i = 0; i < slyderItems.Count; i++) {
			SlyderItem slyderItem = slyderItems[i];
			tmpDisplayWeight += slyderItem.displayWeight;
			tmpRandomWeight += slyderItem.randomWeight;
			if(tmpRandomWeight > random) {
				// Steps back half a sector to aim at its middle, and integer division rounds odd
				// weights down. With eight weight-2 sectors and random 5, the loop stops at index
				// 2 with a sum of 6, which gives 5 units, or 112.5 degrees.
				tmpDisplayWeight -= slyderItem.displayWeight / 2;
				break;
			}
		}

		// The wheel travels 4320 - 112.5 = 4207.5 degrees. RotateC adds the start angle and then
		// turns clockwise, so the wheel ends near z = 112.5 (mod 360) whatever its starting z was.
		Rotate(theTransform, targetVelocity, acc, dec, this.targetAngles - (tmpDisplayWeight * 360f / totalDisplayWeight), true);
	}

	public void Goto(int index, System.Action onFinish = null) {
		int totalDisplayWeight = 0;
		for(int i = 0; i < slyderItems.Count; i++) {
			SlyderItem slyderItem = slyderItems[i];
			totalDisplayWeight += slyderItem.displayWeight;
		}

		int tmpDisplayWeight = 0;
		for(int i = 0; i < slyderItems.Count; i++) {
			SlyderItem slyderItem = slyderItems[i];
			tmpDisplayWeight += slyderItem.displayWeight;
			// An index outside the list never matches, so the sum stays at the full total and the
			// offset becomes 360 degrees.
			if(i == index) {
				tmpDisplayWeight -= slyderItem.displayWeight / 2;
				break;
			}
		}

		Rotate(theTransform, targetVelocity, acc, dec, targetAngles - (tmpDisplayWeight * 360f / totalDisplayWeight), true, onFinish);
	}

	/// <summary>
	/// 指针匀加速并匀速，接近指定角度时匀减速
	/// </summary>
	/// <param name="trans">轮盘Transform</param>
	/// <param name="targetVelocity">角度指定的最快速度</param>
	/// <param name="acc">匀角加速度</param>
	/// <param name="dec">匀角减速度</param>
	/// <param name="targetAngles">指定的targetAngles，顺时针为负，逆时针为正</param>
	/// <param name="isClockwise">是否顺时针</param>
	/// <param name="onFinish">转动结束回调</param>
	public void Rotate(Transform trans, float targetVelocity, float acc, float dec, float targetAngles, bool isClockwise, System.Action onFinish = null) {
		StartCoroutine(this.RotateC(trans, targetVelocity, acc, dec, targetAngles, isClockwise, onFinish));
	}

	IEnumerator RotateC(Transform trans, float targetVelocity, float acc, float dec, float targetAngles, bool isClockwise, System.Action onFinish = null) {
		isRotating = true;
		// Adding the current z makes the final angle independent of where the wheel starts,
		// because the clockwise turn subtracts this same z again.
		targetAngles += trans.localEulerAngles.z;

		// 从t0(0)到t1(speedup_time)匀加速，这段时间内累计角度S1
		//      从t1(speedup_time)到t2(speedup_time + @)匀速，这段时间内累计角度S2
		// 从t2(speedup_time + @)到t3(speedup_time + @ + speeddown_time)匀减速，这段时间内累计角度S3
		// S1 + S2 + S3的角度等于目标角度
		targetVelocity = Mathf.Min(targetVelocity, Mathf.Sqrt(2 * targetAngles * acc * dec / (acc + dec)));// 目标角度不够加速到最快速度时降低最快速度: 匀加速后直接匀减速
		float speedup_time = targetVelocity / acc;// 匀加速运动的时长
		float speeddown_time = targetVelocity / dec;// 匀减速运动的时长
		float speedup_angle = 0.5f * acc * Mathf.Pow(speedup_time, 2);// 匀加速运动的总角度
		float speeddown_angle = 0.5f * dec * Mathf.Pow(speeddown_time, 2);// 匀减速运动的总角度
		float uniform_time = ((targetAngles - speedup_angle - speeddown_angle) / targetVelocity);// t1到t2段，匀速运动的总时长
		float acceleration = 0;// 瞬时加速度
		float t = 0;
		float deltaTime;
		float deltaAngles;
		float cumulativeAngles = 0;
		Vector3 localEuler;
		// The variable acceleration holds the current angular velocity. CalcAcc raises it toward
		// targetVelocity in the first phase, leaves it alone while cruising, and lowers it by dec
		// per second at the end. Each frame turns the wheel by velocity * deltaTime, so the total
		// only approximates the planned distance.
		while(t <= speedup_time + uniform_time + speeddown_time) {
			deltaTime = Time.deltaTime;
			if(t <= speedup_time) {
				acceleration = CalcAcc(acceleration, 0, targetVelocity, acc, deltaTime);
			} else if(t >= speedup_time + uniform_time) {
				acceleration = CalcAcc(acceleration, 0, targetVelocity, -dec, deltaTime);
			}
			deltaAngles = acceleration * deltaTime;
			cumulativeAngles += Mathf.Abs(deltaAngles);
			localEuler = trans.localEulerAngles;
			if(isClockwise) {
				localEuler.z -= deltaAngles;
			} else {
				localEuler.z += deltaAngles;
			}
			trans.localEulerAngles = localEuler;
			t += deltaTime;
			yield return null;
		}
		// The flag is cleared before onFinish runs, so the callback itself can start another spin.
		isRotating = false;
		if(onFinish != null) {
			onFinish();
		}
	}

	/// <summary>
	/// Steps a velocity by acceleration * deltaTime and clamps it to targetVelocity once its change
	/// from initVelocity would pass the target's change. For example, 280 + 200 * 0.02 = 284 is
	/// clamped to 283.1.
	/// </summary>
	float CalcAcc(float currentVelocity, float initVelocity, float targetVelocity, float acceleration, float deltaTime) {
		float newVelocity = currentVelocity + acceleration * deltaTime;
		float newVelocityDeltaReal = newVelocity - initVelocity;
		float newVelocityDelta = targetVelocity - initVelocity;
		if(Mathf.Abs(newVelocityDeltaReal) > Mathf.Abs(newVelocityDelta)) {
			newVelocity = targetVelocity;
		} else {
			newVelocity = initVelocity + newVelocityDeltaReal;
		}
		return newVelocity;
	}
}
