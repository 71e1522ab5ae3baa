/*
 * Scrolls two backgrounds down by movespeed each fixed step while the game runs. When background2
 * falls one canvas height below background's starting y, both move back up by that height, so the
 * pair repeats in a loop.
 */
using UnityEngine;

public class auto_backmove : MonoBehaviour
{
    public Canvas canvas;
    public float movespeed;
    public float heigh;
    public float nowheigh;
    public GameObject background;
    public GameObject background2;
    public float nowheigh2;
    // Start is called before the first frame update
    void Start()
    {
        heigh = canvas.pixelRect.height;
        nowheigh = background.transform.position.y;
        nowheigh2 = background2.transform.position.y;
    }

    void FixedUpdate()
    {
        if (TimeOut.run)
        {
            // With a height of 1280 and background starting at y 640, the wrap happens once
            // background2 reaches -640 or lower.
            if (background2.transform.position.y > nowheigh - heigh)
            {
                background2.transform.position += new Vector3(0, -movespeed, 0);
                background.transform.position += new Vector3(0, -movespeed, 0);
            }
            else
            {
                background2.transform.position += new Vector3(0, heigh, 0);
                background.transform.position += new Vector3(0, heigh, 0);
            }
        }
    }
}
