/*
 * Reads or writes a GameObject's display color through whichever of SpriteRenderer, Image, Text or
 * Button it carries, probing them in that order so the first match wins. A button is colored
 * through its image.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ImageOf
{

    public static Color GameObject(GameObject a)
    {
        if (a.GetComponent<SpriteRenderer>() != null)
        {
            return a.GetComponent<SpriteRenderer>().color;
        }
        if (a.GetComponent<Image>() != null)
        {
            return a.GetComponent<Image>().color;
        }
        if (a.GetComponent<Text>() != null)
        {
            return a.GetComponent<Text>().color;
        }
        if (a.GetComponent<Button>() != null)
        {
            return a.GetComponent<Button>().image.color;
        }
        // Nothing matched: the default Color comes back, which Safety.Safe(Color) reports as
        // unset.
        return new Color();
    }
    public static bool set_GameObjectColor(ref GameObject a ,Color c)
    {
        if (a.GetComponent<SpriteRenderer>() != null)
        {
            a.GetComponent<SpriteRenderer>().color = c;
            return true;
        }
        if (a.GetComponent<Image>() != null)
        {
            a.GetComponent<Image>().color = c;
            return true;
        }
        if (a.GetComponent<Text>() != null)
        {
            a.GetComponent<Text>().color = c;
            return true;
        }
        if (a.GetComponent<Button>() != null)
        {
            a.GetComponent<Button>().image.color = c;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Recolors each element in order but stops at the first object that has none of the four
    /// components and returns false; objects before it keep the new color.
    /// </summary>
    public static bool set_GameObjectColor(ref GameObject[] array, Color c)
    {
        for (int i = 0; i < array.Length; i++)
        {
            GameObject a = array[i];

            if (a.GetComponent<SpriteRenderer>() != null)
            {
                a.GetComponent<SpriteRenderer>().color = c;
            }
            else if (a.GetComponent<Image>() != null)
            {
                a.GetComponent<Image>().color = c;
            }
            else if (a.GetComponent<Text>() != null)
            {
                a.GetComponent<Text>().color = c;
            }
            else if (a.GetComponent<Button>() != null)
            {
                a.GetComponent<Button>().image.color = c;

            }
            else {
                return false;
            }
        }
        return true;

    }
}
