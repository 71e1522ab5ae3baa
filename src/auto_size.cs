/*
 * Scales an object once by the canvas size against a 720 by 1280 reference, then removes this
 * component. With 等比 set, both axes use the mean of the two factors; otherwise each axis uses its
 * own factor. A 1080 by 1920 canvas gives 1.5 on each axis.
 */
using UnityEngine;

public class auto_size : MonoBehaviour
{
    public static float ConstBexX => GlobalTool.canvass.GetComponent<RectTransform>().sizeDelta.x / 720;
    public static float ConstBexY => GlobalTool.canvass.GetComponent<RectTransform>().sizeDelta.y / 1280;
    public static float ConstBexX_Ybetween => (ConstBexX + ConstBexY) / 2f;
    public bool 等比;
    // Start is called before the first frame update
    public void Start()
    {
        if (等比)
        {
            transform.localScale = new Vector3(transform.localScale.x * ConstBexX_Ybetween,
                transform.localScale.y * ConstBexX_Ybetween, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(transform.localScale.x * ConstBexX,
                transform.localScale.y * ConstBexY, transform.localScale.z);
        }
        Destroy(this);
    }


}
