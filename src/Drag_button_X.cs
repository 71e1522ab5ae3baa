/*
 * A horizontal drag handle. A touch that begins within rad of the button starts a drag, and the
 * button's world x then follows the touch anywhere. While not dragged, the button is held at its
 * starting local position. Each frame its local x passes through Safety.In with -0.5 and 0.5.
 */
using UnityEngine;
using UnityEngine.UI;


public class Drag_button_X : MonoBehaviour
{
    public GameObject manager;
    public float Rad;
    public Button button;
    public float size;
    public float rad;
    Vector3 Oldpos;
    Bool on = new Bool();

    public float Return()
    {
        return size;
    }

    // Start is called before the first frame update
    void Start()
    {
        // rad multiplies Rad by this object's and the button's local x scales, and also by
        // manager's x scale when one is set.
        rad = Rad* gameObject.transform.localScale.x* button.gameObject.transform.localScale.x;
        if(manager != null)
        {
            rad *= manager.transform.localScale.x;
        }
        Oldpos = button.transform.localPosition;
    }
    
    // Update is called once per frame
    void Update()
    {
        // size is read before this frame's move and clamp, so it lags one frame; a local x of 0.25
        // gives 0.5.
        size = (button.transform.localPosition.x) * 2;
        if (IsTouch.Begin(rad, button.transform.position))
        {
            on.Turn();
        }
        if (on.On)
        {
            if (IsTouch.On(9999, button.transform.position))
            {
                button.image.color = new Color(1, 0, 0);
                button.transform.position = new Vector3(IsTouch.OfOn(9999, button.transform.position).position.x, button.transform.position.y, button.transform.position.z);
                
            }
            else
            {
                on.Turn();
            }
            
        }
        else
        {
            button.image.color = new Color(1, 1, 1);
            button.transform.localPosition = Oldpos;
        }
        button.transform.localPosition = Safety.In("x", -0.5f, 0.5f, button.transform.localPosition);
    }
}
