using UnityEngine;

/// <summary>
/// A volley of several patterns fired from one point, each turned by its own angle; returns itself
/// to the pool once they are fired.
/// </summary>
public class DmClassClass : MonoBehaviour
{
    public GameObject[] DmClasss = null;
    public float[] radiuslist = null;

    public void Init(GameObject eBase, Vector3 Lpos_Pos, float Radius_Flag)
    {
        DmClasss = eBase.GetComponent<DmClassClass>().DmClasss;
        radiuslist = eBase.GetComponent<DmClassClass>().radiuslist;
        for (int i = 0; i < DmClasss.Length; i++)
        {
            GameObject p = DmClasss[i];
            Enemy.EnemyDmInit(Things.Get(p), p, Lpos_Pos, Radius_Flag + (radiuslist.Length > i ? radiuslist[i] : 0));
        }
        Things.Save(gameObject);
    }
}
