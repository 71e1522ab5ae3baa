/*
 * While begin is set, turns the object about z by radiusDuceSpeed times Global.Fix each fixed
 * step.
 */
using UnityEngine;

public class this_动图 : MonoBehaviour
{
    public float radiusDuceSpeed;
    public bool begin;

    private void FixedUpdate()
    {
        if (begin)
        {
            transform.rotation = new Quaternion
            {
                eulerAngles = new Vector3(0, 0, transform.rotation.eulerAngles.z + radiusDuceSpeed * Global.Fix)
            };
        }
    }
}
