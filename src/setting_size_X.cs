/*
 * On each frame the drag value on this object is nonzero, passes x scale times (value+200)/200 to
 * Re.Vector3 for x. A vertical handle overrides a horizontal one.
 */
using UnityEngine;


public class setting_size_X : MonoBehaviour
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
            // A value of 1 gives a factor of 1.005 per frame and -1 gives 0.995, and the change
            // compounds while held.
            SetIt.transform.localScale = Re.Vector3("x", SetIt.transform.localScale.x * (value + 200) / 200, SetIt.transform.localScale);
            if (SetIt.transform.localScale.x == 0)
            {
                SetIt.transform.localScale =new Vector3(1, 1, 1);
            }
        }
    }
}
