/*
 * After the Enemy's ThisTime passes Time, destroys the Enemy's object. If dmClass is set, it also
 * spawns a pooled bullet from dmClass at this position, aimed at Self.postation through
 * Enemy.EnemyDmInit.
 */
using UnityEngine;

public class 自爆 : MonoBehaviour
{
    public float Time;
    public GameObject dmClass;
    public void Update()
    {
        if (GetComponent<Enemy>().ThisTime > Time)
        {
            if (GetComponent<Enemy>().gameObject != null)
            {
                Destroy(GetComponent<Enemy>().gameObject);
                // Destroy takes effect at the end of the frame, so transform.position is still
                // valid for the spawn.
                DesteryBoob();
            }
        }
    }
    public void DesteryBoob()
    {
        if (dmClass != null)
        {
            Enemy.EnemyDmInit(Things.Get(dmClass), dmClass, transform.position, Rad.Vector(transform.position, Self.postation), null);
        }
    }
}
