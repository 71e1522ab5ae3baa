/*
 * Moves SetIt to where the AutoMove_button on this object was last dragged, at z -998. It also
 * resets SetIt's scale if either x or y has dropped to zero or below.
 */
using UnityEngine;


public class setting_pos : MonoBehaviour
{
    public GameObject SetIt;

    // Update is called once per frame
    public void Update()
    {
        if (GetComponent<AutoMove_button>() != null)
        {
            // A zero Posation means no drag yet, so a drag ending exactly at the origin is also
            // ignored.
            if (GetComponent<AutoMove_button>().Return() != new Vector3(0, 0, 0))
            {
                {
                    SetIt.transform.position = new Vector3(GetComponent<AutoMove_button>().Return().x, GetComponent<AutoMove_button>().Return().y,-998);
                }
                }
            if (SetIt.transform.localScale.x <= 0|| SetIt.transform.localScale.y <= 0)
            {
                SetIt.transform.localScale = new Vector3(1, 1, 1);
                if (SetIt.GetComponent<摇杆update>() != null)
                {
                    SetIt.transform.localScale = new Vector3(60, 60, 1);
                }
            }
        }
    }
}
