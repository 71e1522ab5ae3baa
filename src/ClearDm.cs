/*
 * On contact with an enabled Dm, sets its 类型 to 不活动 instead of destroying it. Any other collider
 * is ignored.
 */
using UnityEngine;
using static Rad;
using static To;
using static Things;
using static Self;
using static Global;
using static To;
using static Range;

public class ClearDm : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.gameObject.GetComponent<Dm>() == null) return;
        if (collision.collider.gameObject.GetComponent<Dm>().enabled==false) return;
        collision.collider.GetComponent<Dm>().类型 = Dm.Tage.不活动;
    }
}
