/*
 * On any 2D collision, plays the miss effect here, adds 50 Gread and counts one miss.
 */
using UnityEngine;

public class SelfMissDm : MonoBehaviour
{
    public SelfInfor self;
    void OnCollisionEnter2D(Collision2D collision)
    {
        Effect.MissDm_of(gameObject.transform.position);
        self.Gread += 50;
        Global.Game.miss++;
    }
}
