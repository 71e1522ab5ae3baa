/*
 * Each frame sets the sprite on Imageof's Image and on its SpriteRenderer. It uses sprite when it
 * is assigned and Normal when it is null, so clearing sprite restores the default, and an object
 * with both components gets the same sprite on each.
 */
using UnityEngine;
using UnityEngine.UI;


public class this_Image : MonoBehaviour
{
    public GameObject Imageof;
    public Sprite Normal;
    public Sprite sprite;
    private void Update()
    {

            if (Imageof.GetComponent<Image>() != null)
            {
            if (sprite == null)
            {
                Imageof.GetComponent<Image>().sprite = Normal;
            }else 
            Imageof.GetComponent<Image>().sprite = sprite;
        }
        if (Imageof.GetComponent<SpriteRenderer>() != null)
        {
            if (sprite == null)
            {
                Imageof.GetComponent<SpriteRenderer>().sprite = Normal;
            }else
            Imageof.GetComponent<SpriteRenderer>().sprite = sprite;
        }
    }
}
