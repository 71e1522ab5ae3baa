using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy bullet pattern, the counterpart of ZidanClass: Init copies the pattern from its template
/// and spawns 总数 bullets from per-index offset, angle and speed lists; once every bullet has gone
/// back to the pool the pattern returns itself.
/// </summary>
public class DmClass : MonoBehaviour
{
    public GameObject Dm;
    public Vector2[] poslist = null;
    public float[] radiuslist = null;
    public float ThisSpeed = 0;
    public float[] speedlist = null;
    public uint 总数 = 0;
    public List<Dm> Dms = new List<Dm>();

    public void Init(GameObject eBase, Vector3 Lpos_Pos, float Radius_Flag, GameObject father)
    {
        DmClass baseclass = eBase.GetComponent<DmClass>();
        Dm = baseclass.Dm;
        poslist = baseclass.poslist;
        radiuslist = baseclass.radiuslist;
        ThisSpeed = baseclass.ThisSpeed;
        speedlist = baseclass.speedlist;
        总数 = baseclass.总数;

        if (father != null)
        {// 如果父物体不为空，坐标相对于父物体
            transform.SetParent(father.transform);
            transform.localPosition = new Vector3(Lpos_Pos.x, Lpos_Pos.y, Global.DmZ);
        }
        else
        {
            transform.position = new Vector3(Lpos_Pos.x, Lpos_Pos.y, Global.DmZ);
        }
        transform.SetParent(GlobalTool.DmList);
        transform.localScale = eBase.transform.localScale * Global.BexX_Y;

        Dms = new List<Dm>();
        for (int i = 0; i < 总数; i++)
        {
            Dm dm = Things.Get(Dm).GetComponent<Dm>();
            // Joins Dms before Init, since Init may pool the bullet at once and Destery removes it.
            Dms.Add(dm);
            dm.Init(Dm, gameObject,
                poslist.Length > i ? poslist[i] : Vector2.zero,
                Radius_Flag + (radiuslist.Length > i ? radiuslist[i] : 0),
                ThisSpeed + (speedlist.Length > i ? speedlist[i] : 0), this);
        }
    }

    public void Update()
    {
        // The pattern pools itself once every bullet has removed itself.
        if (Dms.Count <= 0)
        {
            Things.Save(gameObject);
        }
    }
}
