/*
 * Draws on-screen sliders that write idle, aim and sniper rotation scale and rotateT straight into
 * ShooterGameTricker.Instance, with a label beside each showing the current value. Sizes come from
 * the screen in Awake, and each OnGUI pass reads the current values, draws the controls and stores
 * the slider results. ShooterGameTricker's Update then pushes the values into the camera actions.
 */
using UnityEngine;
using Yx.Cs;

public class ShooterGameTrickerUI : MonoBehaviour
{
    private float width = 200;
    private float height = 30;
    private float heightOffset = 50;

    private void Awake()
    {
        // These screen-based sizes replace the field defaults. On a 1920×1080 screen: width 480,
        // height 54, offset 108, so the rows sit at y = 100, 208, 316 and so on.
        width = Screen.width / 4f;
        height = Screen.height / 20f;
        heightOffset = height * 2;
    }

    public void OnGUI()
    {
        // height doubles as the left margin. Scale sliders run from 0 to 100, and the rotateT
        // sliders below run from 0 to 1. Each label starts just right of its slider, at x = width
        // + height.
        ShooterGameTricker.Instance.idleRotateScale = GUI.HorizontalSlider(new Rect(height, 100, width, height), ShooterGameTricker.Instance.idleRotateScale, 0, 100);
        GUI.Label(new Rect(width + height, 100, width, height), "idleRotateScale:" + ShooterGameTricker.Instance.idleRotateScale);

        ShooterGameTricker.Instance.idleRotateT = GUI.HorizontalSlider(new Rect(height, 100 + heightOffset, width, height), ShooterGameTricker.Instance.idleRotateT, 0, 1);
        GUI.Label(new Rect(width + height, 100 + heightOffset, width, height), "idleRotateT:" + ShooterGameTricker.Instance.idleRotateT);

        ShooterGameTricker.Instance.aimRotateScale = GUI.HorizontalSlider(new Rect(height, 100 + heightOffset*2, width, height), ShooterGameTricker.Instance.aimRotateScale, 0, 100);
        GUI.Label(new Rect(width + height, 100 + heightOffset * 2, width, height), "aimRotateScale:" + ShooterGameTricker.Instance.aimRotateScale);

        ShooterGameTricker.Instance.aimRotateT = GUI.HorizontalSlider(new Rect(height, 100 + heightOffset * 3, width, height), ShooterGameTricker.Instance.aimRotateT, 0, 1);
        GUI.Label(new Rect(width + height, 100 + heightOffset * 3, width, height), "aimRotateT:" + ShooterGameTricker.Instance.aimRotateT);

        ShooterGameTricker.Instance.sniperRotateScale = GUI.HorizontalSlider(new Rect(height, 100 + heightOffset * 4, width, height), ShooterGameTricker.Instance.sniperRotateScale, 0, 100);
        GUI.Label(new Rect(width + height, 100 + heightOffset * 4, width, height), "sniperRotateScale:" + ShooterGameTricker.Instance.sniperRotateScale);
        
        ShooterGameTricker.Instance.sniperRotateT = GUI.HorizontalSlider(new Rect(height, 100 + heightOffset * 5, width, height), ShooterGameTricker.Instance.sniperRotateT, 0, 1);
        GUI.Label(new Rect(width + height, 100 + heightOffset * 5, width, height), "sniperRotateT:" + ShooterGameTricker.Instance.sniperRotateT);
    }
}
