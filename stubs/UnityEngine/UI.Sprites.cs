// Part of the Unity engine stand-in: a texture and a sprite made from code. Art is a blank
// placeholder: the texture keeps its size, the sprite its texture and rectangle.
namespace UnityEngine
{
    public partial class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public partial class Sprite
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = "" };
        }
    }
}
