/*
 * Lets a UI button be dragged by touch. A touch that begins within rad of the button starts a
 * drag, and the button then follows the touch and turns red, while Posation records the last touch
 * point for Return. When the touch stops, the button jumps back to where the drag began, but
 * Posation keeps its value.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoMove_button : MonoBehaviour
{
    public float Rad;
    public Vector3 Return()
    {
        return Posation;
    }
    Bool on = new Bool();
    float rad;
    GameObject This;
    public Vector3 Posation;
    Vector3 Oldpos;
    // Start is called before the first frame update
    void Start()
    {
        This = gameObject;
        // rad is the touch radius: Rad scaled by the object's local x scale and by
        // auto_size.ConstBexX_Ybetween.
        rad = This.transform.localScale.x * Rad * auto_size.ConstBexX_Ybetween;
    }

    // Update is called once per frame
    void Update()
    {
        if (IsTouch.Begin(rad, transform.position))
        {
            Oldpos = gameObject.transform.position;
            on.Turn();
        }
        if (on.On)
        {
            if (IsTouch.On(rad, transform.position))
            {
                GetComponent<Image>().color = new Color(1, 0, 0);
                This.transform.position = IsTouch.OfOn(rad, transform.position).position;
                Posation = IsTouch.OfOn(rad, transform.position).position;
            }
            else
            {
                on.Turn();
                GetComponent<Button>().transform.position = Oldpos;
            }
        }
        else
        {
            GetComponent<Image>().color = new Color(1, 1, 1);
        }
    }
}
