// Stand-in for the UnityEngine math member the game's UI drags call: Vector2.Scale (in place).
namespace UnityEngine
{
    public partial struct Vector2
    {
        public void Scale(Vector2 scale) { x *= scale.x; y *= scale.y; }
    }
}
