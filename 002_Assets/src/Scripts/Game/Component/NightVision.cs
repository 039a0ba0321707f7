/*
 * Builds a material from the "yX/Night Vision" shader in Start, draws every rendered frame through
 * it, and destroys the material when the object is destroyed.
 */
using UnityEngine;

[AddComponentMenu("yX/Night Vision")]
[ExecuteInEditMode]
public class NightVision : MonoBehaviour
{
	public bool debug = false;
	public Shader shader;
	private Material mat = null;
	
	private Color luminence = new Color(0.85f,0.85f,0.85f);	
	private Color nightVisionColor = new Color(0,0.3f,0.1f);
	public float noiseFactor = 0.3f;
	
    // Shader-related code
    void Start()
    {
		shader = Shader.Find("yX/Night Vision");		
		mat = new Material(shader);
        // All four lum components take the green channel of luminence, so each is 0.85.
        mat.SetVector("lum",new Vector4(luminence.g,luminence.g,luminence.g,luminence.g));
		
		mat.SetFloat("noiseFactor",noiseFactor);		
		mat.SetColor("_NightVisionColor",nightVisionColor);
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // The sine keeps the time value between -1 and 1.
        mat.SetFloat("time",Mathf.Sin(Time.time*Time.deltaTime));
        Graphics.Blit(source, destination, mat);
    }

    void OnDestroy()
    {
        if (mat)
        {
            DestroyImmediate(mat);
        }
    }
}
