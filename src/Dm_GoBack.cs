/*
 * Turns a bullet's Dm heading around by 180 degrees once, the first time it goes out of range;
 * Dm.Init re-arms tan.
 */
using UnityEngine;

public class Dm_GoBack : MonoBehaviour
{
    public bool tan = true;
    public void Update()
    {
        if (tan && Is.Outofrange(transform.position))
        {
            tan = false;
            gameObject.GetComponent<Dm>()._Flag_ += 180;
        }
    }
}
