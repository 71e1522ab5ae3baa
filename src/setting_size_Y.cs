/*
 * Works like setting_size_X on the y scale: on each frame the drag value is nonzero, y scale times
 * (value+200)/200 goes to Re.Vector3, with no reset at zero.
 */
using UnityEngine;


public class setting_size_Y : MonoBehaviour
{
    public GameObject SetIt;
    public void Update()
    {
        float value = 0;
        if (GetComponent<Drag_button_X>() != null)
        {
            value = GetComponent<Drag_button_X>().Return();
        }
        if (GetComponent<Drag_button_Y>() != null)
        {
            value = GetComponent<Drag_button_Y>().Return();
        }
        if (value != 0)
        {
            SetIt.transform.localScale = Re.Vector3("y", SetIt.transform.localScale.y * (value + 200) / 200, SetIt.transform.localScale);
        }
    }
}
