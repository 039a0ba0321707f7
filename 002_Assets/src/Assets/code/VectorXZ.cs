/// <summary>
/// 水平面上的向量(x, z).
/// </summary>
public struct VectorXZ
{
	public float x;
	public float z;

	public VectorXZ(float x, float z)
	{
		this.x = x;
		this.z = z;
	}
}
