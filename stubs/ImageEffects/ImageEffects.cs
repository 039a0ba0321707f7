// Stand-in for Unity's Standard Assets image effects BlurEffect and MotionBlur (global namespace):
// nothing is rendered; the components keep what the game sets on them.
using UnityEngine;

public partial class BlurEffect : MonoBehaviour
{
    public int iterations = 3;
    public float blurSpread = 0.6f;
    public Shader blurShader;
}

public partial class MotionBlur : MonoBehaviour { }
