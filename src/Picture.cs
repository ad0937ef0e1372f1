using UnityEngine;

/// <summary>
/// Identifier and hint texture of one search object.
/// </summary>
public class Picture : Data
{
    private int identifier;
    private Texture2D image;

    public Picture(int newIdentifier, Texture2D newImage)
    {
        identifier = newIdentifier;
        image = newImage;
    }

    public int getIdentifier()
    {
        return identifier;
    }

    public Texture2D getImage()
    {
        return image;
    }

}
