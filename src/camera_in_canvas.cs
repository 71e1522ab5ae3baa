using UnityEngine;

public class camera_in_canvas : MonoBehaviour
{
    public Canvas canvas;
    public Camera cameras;
    // Start is called before the first frame update
    void Start()
    {
        // Centres the camera on the canvas in x and y and keeps its own z.
        cameras.transform.position = new Vector3(canvas.transform.position.x, canvas.transform.position.y, cameras.transform.position.z);
        // Half the canvas pixel height, so one world unit matches one canvas pixel vertically.
        cameras.orthographicSize = canvas.pixelRect.height / 2;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
