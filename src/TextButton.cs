/*
 * Highlights a UI Text while IsTouch.On reports a touch inside it, swapping between newcolor and
 * the color saved in Start, and exposes the state through On.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextButton : MonoBehaviour
{
    public GameObject Manager;
    public float width , heigh; 
    private Color old;

    public Color newcolor; 
    public bool On;
    void Start()
    {
        if(GetComponent<Text>()!=null)
        {
            old = GetComponent<Text>().color;
        }
        // The hit extents come from the rect scaled by auto_size only when Manager is set.
        // Otherwise the inspector's width and heigh are used, halved in the check.
        if(Manager!=null)
        {
            width = auto_size.ConstBexX * GetComponent<RectTransform>().rect.width;
            heigh = auto_size.ConstBexY * GetComponent<RectTransform>().rect.height;
        }
        On = false;
        
    }
    
    private void FixedUpdate()
    {
        if (GetComponent<Text>() != null)
        {
            if (IsTouch.On(width / 2, heigh / 2, transform.position))
            {
                GetComponent<Text>().color = newcolor;
                On = true;
            }
            else
            {
                GetComponent<Text>().color = old;
                On = false;
            }
        }
    }
}
