/*
 * Holds one shared empty sprite, made on first use, and tells whether a given sprite is that exact
 * reference.
 */
using UnityEngine;

public static class EmptySprite
{
    private static Sprite instance;

    public static Sprite Get()
    {
        if (instance == null)
            instance = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        return instance;
    }

    public static bool IsEmptySprite(Sprite s)
    {
        return Get() == s;
    }
}
