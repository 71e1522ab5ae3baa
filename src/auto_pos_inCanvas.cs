using UnityEngine;

/// <summary>
/// Centres the object on the canvas and places it at z -999.
/// </summary>
public class auto_pos_inCanvas : MonoBehaviour
{
    public Canvas canvas;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(canvas.pixelRect.center.x,
            canvas.pixelRect.center.y, -999);
    }
}
