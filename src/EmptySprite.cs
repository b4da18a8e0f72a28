using UnityEngine;

/// <summary>
/// Singleton for accessing empty sprite
/// </summary>
public static class EmptySprite
{
    private static Sprite instance;

    /// <summary>
    /// get empty sprite singleton
    /// </summary>
    /// <returns></returns>
    public static Sprite Get()
    {
        // The sprite is built lazily on the first call and then reused. Unity's null check also
        // rebuilds it if the sprite has been destroyed.
        if (instance == null)
            instance = OnePixelWhiteSprite();
        return instance;
    }
    
    /// <summary>
    /// creates a 1 pixel white sprite
    /// </summary>
    private static Sprite OnePixelWhiteSprite()
    {
        Texture2D tex = new Texture2D(1, 1);
        tex.SetPixel(0, 0, Color.white);
        tex.Apply();
        Rect rect = new Rect(0, 0, 1, 1);
        // A zero pivot anchors the sprite at its bottom-left corner.
        Vector2 pivot = Vector2.zero;

        return Sprite.Create(tex, rect, pivot);
    }
}
