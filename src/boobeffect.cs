/*
 * Shield object. On Start it registers itself as the player's 替身 and destroys any Dm it touches.
 * Each frame the borders flip about X and cycle colour, the centre alpha swings between 边界值.x and
 * 边界值.y, and the whole object spins. Self calls Destory when a hit breaks it.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using static Things;
using static Global;
using static To;
using static Effect;
using static Range;
using static TalkManager;
using static BooB;
using static Self;

public class boobeffect : MonoBehaviour
{
    public float 翻转量;
    public GameObject[] 边界;
    public float 透明度变化量;
    public Vector2 边界值;
    public SpriteRenderer 中心;
    public float 总体旋转量;
    public void Start()
    {
        Self.This.GetComponent<Self>().替身 = this;
    }
    public float x;
    public float r;
    public bool radd ;
    public float g;
    public bool gadd ;
    public float b;
    public bool badd;
    public bool add = true;
    private void Update()
    {
        x += 翻转量 * Global.Updatetime;
        // Each channel bounces between 0 and 1 with fixed per-frame steps not scaled by time. For
        // example, r rises by 0.05 and falls by 0.03, so the three channels drift out of phase.
        if (r <= 0)
        {
            radd = true;
        }
        if (r >= 1)
        {
            radd = false;
        }
        if (g <= 0)
        {
            gadd = true;
        }
        if (g >= 1)
        {
            gadd = false;
        }
        if (b <= 0)
        {
            badd = true;
        }
        if (b >= 1)
        {
            badd = false;
        }
        if (radd)
        {
            r += 0.05f;
        }
        else
        {
            r -= 0.03f;
        }
        if (gadd)
        {
            g += 0.03f;
        }
        else
        {
            g -= 0.015f;
        }
        if (badd)
        {
            b += 0.015f;
        }
        else
        {
            b -= 0.05f;
        }
        // The alpha direction flips at the bounds, and the change is 透明度变化量 per second.
        if (中心.color.a <= 边界值.x)
        {
            add = true;
        }
        if (中心.color.a >= 边界值.y)
        {
            add = false;
        }
        if (add)
        {
            中心.color = new Color(中心.color.r, 中心.color.g, 中心.color.b, 中心.color.a + 透明度变化量*Global.Updatetime);
        }
        else
        {
            中心.color = new Color(中心.color.r, 中心.color.g, 中心.color.b, 中心.color.a - 透明度变化量 * Global.Updatetime);
        }
        for (int i=0; i < 边界.Length;i++)
        {
            边界[i].transform.localRotation = new Quaternion() { eulerAngles = new Vector3(x, 0, 0) };
            // Every border shares the centre's current alpha.
            边界[i].GetComponent<SpriteRenderer>().color = new Color(r, g, b, 中心.color.a);
        }
        transform.localRotation = new Quaternion() { eulerAngles = transform.localRotation.eulerAngles + new Vector3(0, 0, 总体旋转量*Global.Updatetime) };
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.gameObject.GetComponent<Dm>() != null)
        {
            collision.collider.gameObject.GetComponent<Dm>().Destery();
        }
    }
    public void Destory()
    {
        // Clears the registration first so Self stops pointing here. It then clears bullets for
        // points (skipped on StandeFuka cards), gathers pickups and pools itself.
        Self.This.GetComponent<Self>().替身 = null;
        BooB.ClearDm_gread(0.2f);
        Range.PickGetPoint(0.2f);
        Things.Save(this.gameObject);
    }
}
