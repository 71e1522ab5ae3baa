/*
 * On contact with a Dm, destroys it with a 碾碎几率 percent chance, shows a hit effect, may drop
 * power, and pools itself.
 */
using UnityEngine;

public class CutDm : MonoBehaviour
{
    public float 碾碎几率;

    public void FixedUpdate()
    {
        // Forces layer 16 on every fixed step, overriding whatever the prefab or pool set.
        gameObject.layer = 16;
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<Dm>() == null) return;
        if (UnityEngine.Random.Range(0, 100) < 碾碎几率)
        {
            Effect.Hit_in(collision.collider.gameObject.transform.position);
            // A power pickup drops only when the player is not at full power.
            if (Self.This.GetComponent<Self>().self.Power != SelfInfor.PowerAll)
                Effect.Pick_Power_easy(collision.collider.gameObject.transform.position, 0);
            collision.collider.GetComponent<Dm>().Destery();
            Things.Save(this.gameObject);
        }
    }
}
