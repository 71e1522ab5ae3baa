/*
 * Moves posin 10 units per frame while arrow keys are held. Left lowers x, right raises x, up
 * raises y and down lowers y, so opposite keys cancel. The step is per frame, so speed follows
 * frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Key_in : MonoBehaviour
{
    public Transform posin;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            posin.transform.position -= new Vector3(10, 0, 0);

        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            posin.transform.position -= new Vector3(-10, 0, 0);

        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            posin.transform.position -= new Vector3(0, -10, 0);

        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            posin.transform.position -= new Vector3(0, 10, 0);

        }
    }
}
