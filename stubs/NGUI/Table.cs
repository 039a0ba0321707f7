// Stand-in for NGUI's UITable (the UI library no registry serves): Reposition stacks the active
// children downwards in their order, each as tall as its tallest widget (a widget's size is its
// transform's scale, as in NGUI 2).
using System.Linq;
using UnityEngine;

public partial class UITable : MonoBehaviour
{
    public void Reposition()
    {
        float y = 0f;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(child.localPosition.x, y, child.localPosition.z);
            y -= child.GetComponentsInChildren<UIWidget>().Select(w => w.transform.localScale.y).DefaultIfEmpty(0f).Max();
        }
    }
}
