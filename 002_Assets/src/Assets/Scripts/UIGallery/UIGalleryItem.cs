/*
 * Forwards drag and press events to uiGallery, which is looked up among the parents on first use
 * when it is unset.
 */
using UnityEngine;

public class UIGalleryItem : MonoBehaviour {
    public AbsUIGallery uiGallery;

    private void CheckGallery() {
        if (uiGallery == null) {
            uiGallery = NGUITools.FindInParents<AbsUIGallery>(gameObject);
        }
    }

    void OnDrag(Vector2 delta) {
        CheckGallery();
        uiGallery.OnDrag(delta);
    }

    public void OnPress(bool pressed) {
        CheckGallery();
        uiGallery.OnPress(pressed);
    }
}
