using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Tints the button red only when every listed object is within rad of it; one outside is enough
/// for white.
/// </summary>
public class if_in : MonoBehaviour
{
    public GameObject[] objects;
    public float rad;
    // Start is called before the first frame update
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        for (int a = 0; a < objects.Length; a++)
        {
            if (!Is.In(objects[a].transform.position, rad, gameObject.transform.position))
            {
                GetComponent<Button>().image.color = new Color(1, 1, 1);
                // Returns at the first object outside, so the red tint below runs only when all
                // are inside.
                return;
            }
        }
        GetComponent<Button>().image.color = new Color(1, 0, 0);
    }
}
