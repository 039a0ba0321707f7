// Stand-in members the game calls on the core Unity types of Math.cs and Transform.cs:
// Color.magenta, Vector2.Scale and Unity 4's Transform.GetChildCount.
namespace UnityEngine
{
    public partial struct Color
    {
        public static Color magenta { get { return new Color(1, 0, 1); } }
    }
    public partial struct Vector2
    {
        public void Scale(Vector2 s) { x *= s.x; y *= s.y; }
    }
    public partial class Transform
    {
        public int GetChildCount() { return childCount; }
    }
}
