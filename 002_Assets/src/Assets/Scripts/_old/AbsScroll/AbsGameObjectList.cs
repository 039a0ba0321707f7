/*
 * Shows one object per slot in a row in front of goCamera and keeps only the current one visible.
 * Place is the shared layout step: object i goes to the camera position plus the camera rotation
 * applied to positionOffset + (i - center) * gameObjectGap, and faces the camera's euler angles
 * plus eulerOffset. ScrollToC slides the row by moving center between indices, then settles with
 * Goto. Indices wrap around gameObjects.Length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一排物体(每项一个), 在goCamera前按gameObjectGap排开: 当前项在positionOffset处, 转过eulerOffset.
/// </summary>
public abstract class AbsGameObjectList<T> : MonoBehaviour
{
	public List<T> items;
	public GameObject[] gameObjects;
	public int currentIndex;
	public GameObject goCamera;
	public Vector3 positionOffset;
	public Vector3 eulerOffset;
	public Vector3 gameObjectGap = new Vector3(1, 0, 0);
	public float scrollTime = 0.3f;

	public abstract GameObject Load(T t);

	/// <summary>
	/// 循环到[0, 数量)内.
	/// </summary>
	public int CalcIndex(int index)
	{
		int count = gameObjects.Length;
		// The second modulo handles negative input. With 5 objects, -1 gives 4 and 7 gives 2; with
		// no objects the result is 0.
		return count == 0 ? 0 : (index % count + count) % count;
	}

	/// <summary>
	/// 只显示index项, 放在当前位置.
	/// </summary>
	public virtual void Goto(int index)
	{
		currentIndex = CalcIndex(index);
		Place(currentIndex);
		for (int i = 0; i < gameObjects.Length; i++)
		{
			if (gameObjects[i] != null)
			{
				// Null slots are skipped, and every other slot is hidden except the current one.
				gameObjects[i].SetActiveRecursively(i == currentIndex);
			}
		}
	}

	public virtual void ScrollTo(int index)
	{
		StartCoroutine(ScrollToC(index));
	}

	/// <summary>
	/// 整排移动使index项到当前位置, 然后Goto(index).
	/// </summary>
	public virtual IEnumerator ScrollToC(int index)
	{
		index = CalcIndex(index);
		float t = 0;
		do
		{
			// The clamp makes the last frame place the row with t / scrollTime exactly 1.
			t = Mathf.Min(t + Time.deltaTime, scrollTime);
			for (int i = 0; i < gameObjects.Length; i++)
			{
				if (gameObjects[i] != null)
				{
					// Every object is shown while the row moves, so neighbours slide into view.
					gameObjects[i].SetActiveRecursively(true);
				}
			}
			// The lerp runs between wrapped indices without wrapping itself, so going from 4 to 0
			// slides across the whole row.
			Place(Mathf.Lerp(currentIndex, index, t / scrollTime));
			yield return null;
		}
		while (t < scrollTime);
		Goto(index);
	}

	private void Place(float center)
	{
		Transform cameraTrans = goCamera.transform;
		for (int i = 0; i < gameObjects.Length; i++)
		{
			if (gameObjects[i] != null)
			{
				gameObjects[i].transform.position = cameraTrans.position + cameraTrans.rotation * (positionOffset + (i - center) * gameObjectGap);
				gameObjects[i].transform.eulerAngles = cameraTrans.eulerAngles + eulerOffset;
			}
		}
	}
}
