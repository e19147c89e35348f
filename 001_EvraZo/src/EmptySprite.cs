/*
 * Holds one shared sprite reference and tells whether a given sprite is that exact reference.
 */
using UnityEngine;

public static class EmptySprite
{
    private static Sprite instance;

    public static Sprite Get()
    {
        return instance;
    }

    public static bool IsEmptySprite(Sprite s)
    {
        return instance == s;
    }
}
