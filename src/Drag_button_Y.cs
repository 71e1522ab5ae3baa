using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vertical drag handle. Return gives twice the local y, -1..1 within the clamp, and zero at rest.
/// </summary>
public class Drag_button_Y : MonoBehaviour
{
    public GameObject manager;
    public float Rad;
    public Button button;
    public float size;
    public float rad;
    Vector3 Oldpos;
    Color old;
    Bool on = new Bool();

    public float Return()
    {
        return size;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the starting colour so it can be restored on release.
        old = button.image.color;
        rad = Rad * gameObject.transform.localScale.x* button.gameObject.transform.localScale.x;
        if (manager != null)
        {
            // Uses the manager's y scale, where the X handle uses its x scale.
            rad *= manager.transform.localScale.y;
        }
        Oldpos = button.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        size = button.transform.localPosition.y * 2;
        if (IsTouch.Begin(rad, button.transform.position))
        {
            on.Turn();
        }
        if (on.On)
        {
            if (IsTouch.On(9999, button.transform.position))
            {
                button.image.color = new Color(1, 0, 0);
                button.transform.position = new Vector3(button.transform.position.x, IsTouch.OfOn(9999, button.transform.position).position.y, button.transform.position.z);

            }
            else
            {
                on.Turn();
            }

        }
        else
        {
            button.image.color = old;
            button.transform.localPosition = Oldpos;
        }
        // Keeps local y within ±0.5.
        button.transform.localPosition = Safety.In("y", -0.5f, 0.5f, button.transform.localPosition);
    }
}
