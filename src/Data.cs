/*
 * Contract for list items: a numeric identifier paired with a texture.
 */
using UnityEngine;

public interface Data
{
    int getIdentifier();

    Texture2D getImage();
}
