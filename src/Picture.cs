using UnityEngine;

/// <summary>
/// Identifier and hint texture of one search object. level is the object's image, not the level
/// picture.
/// </summary>
public class Picture : Data
{
    private int identifier;
    private Texture2D level;

    public Picture(int newIdentifier, Texture2D newLevel)
    {
        identifier = newIdentifier;
        level = newLevel;
    }

    public int getIdentifier()
    {
        return identifier;
    }

    public Texture2D getImage()
    {
        return level;
    }

}
