/*
 * While the game runs, moves this object down 8 units and shrinks it by 0.15 each frame while its
 * x scale is above 16, then destroys it below y -10. All steps are per frame, so the speed depends
 * on the frame rate.
 */
using UnityEngine;

public class down : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (TimeOut.run)
        {
            transform.position -= new Vector3(0, 8, 0);
            if (transform.localScale.x > 16)
            {
                transform.localScale -= new Vector3(.15f, .15f, 0);
            }
            if (transform.position.y < -10)
            {
                Destroy(gameObject);
            }
        }
    }
}
