/*
 * Steps a level-preview RawImage through up to fourteen textures. currentImage starts at 1, and
 * changeLevel moves it by one, stopping at 1 and at images; getLevel and getLevelNumber pass the
 * current choice to LoadGameplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelChangeSelected : MonoBehaviour
{
    public int currentImage = 1;
    public int images;

    private RawImage image;

    public Texture2D one, two, three, four, five, six, seven, eight, nine, ten, eleven, twelve, thirteen, fourteen;

    public void changeLevel(bool forward) {

        image = this.gameObject.GetComponent<RawImage>();

        if (forward) {
            // Example: with images = 14 and currentImage = 14, a forward step returns without
            // changing the texture.
            if (currentImage == images) return;
            currentImage += 1;
            image.texture = getTextureFromInt(currentImage);

        } else {
            if (currentImage == 1) return;
            currentImage -= 1;
            image.texture = getTextureFromInt(currentImage);

        }
    }

    /// <summary>
    /// Numbers outside 1 to 14 return null.
    /// </summary>
    Texture2D getTextureFromInt(int i) {
        switch (i) {
            case 1: return one;
            case 2: return two;
            case 3: return three;
            case 4: return four;
            case 5: return five;
            case 6: return six;
            case 7: return seven;
            case 8: return eight;
            case 9: return nine;
            case 10: return ten;
            case 11: return eleven;
            case 12: return twelve;
            case 13: return thirteen;
            case 14: return fourteen;
        }
        return null;
    }

    public Texture2D getLevel()
    {
        return getTextureFromInt(currentImage);
    }

    public int getLevelNumber()
    {
        return currentImage;
    }
}
