using UnityEngine;

/// <summary>
/// Scales the local position by canvas height relative to 1280; for example, a height of 640 halves
/// the offsets.
/// </summary>
public class Auto_in_camera : MonoBehaviour
{
    public Camera cam;
    public Canvas canvas;
    // Start is called before the first frame update
    void Start()
    {
        if (canvas == null && GlobalTool.canvass != null)
        {
            canvas = GlobalTool.canvass;
        }
        // Runs only once, at Start.
        transform.localPosition = new(
           transform.localPosition.x * (canvas.pixelRect.height / 2f / 640),
           transform.localPosition.y * (canvas.pixelRect.height / 2f / 640),
       transform.localPosition.z);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
