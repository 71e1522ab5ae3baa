/*
 * Spawns a volley of bullets from a pooled pattern object. For each of 总数 slots it takes a bullet
 * from the Things pool, using DmChange[i] or the default Dm. Each bullet gets its offset, angle,
 * speed and damage from the per-slot lists, optionally with random spread. Once the volley is out,
 * the pattern object returns itself to the pool, so it lives only for one Init call. The Aplaite
 * toggle in OnValidate sizes all lists to 总数.
 */
using UnityEngine;

public class ZidanClass : MonoBehaviour
{
    public float[] DamegeList = null;

    public Vector2[] poslist = null;
    public Vector2[] posrandom = null;
    public GameObject Dm;
    public GameObject[] DmChange = null;//用于更改个别定义的弹幕
    public float ThisRadius = 0;

    public float[] radiuslist = null;
    public float[] radiusrandom = null;
    public float ThisSpeed = 0;

    public float[] speedlist = null;
    public float[] speedrandom = null;

    public bool 启用随机;
    public uint 总数 = 0;
    public Vector2[] Czidan_ScalRandom;
    public float ThisTime;
    Vector3 ThisPostation;
    float DamegeDuce;
    public bool Aplaite;
    public void OnValidate()
    {
        // Aplaite is cleared at once, so it acts as a one-shot button. Every list is replaced with
        // a new array of length 总数, which discards the existing entries.
        if (Aplaite)
        {
            Aplaite = false;
            DamegeList = new float[总数];

            poslist = new Vector2[总数];
            posrandom = new Vector2[总数];

            DmChange = new GameObject[总数];

            radiuslist = new float[总数];
            radiusrandom = new float[总数];

            speedlist = new float[总数];
            speedrandom = new float[总数];

            Czidan_ScalRandom = new Vector2[总数];
        }
    }
    public void Init(float Demege补正 ,Vector3 Postion)
    {
        DamegeDuce = Demege补正;
        transform.position = new Vector3(Postion.x,Postion.y,Global.ZidanZ);
        ThisPostation = transform.position;
        // The position, angle and speed lists may be shorter than 总数; missing slots fall back to
        // zero offset, ThisRadius and ThisSpeed. DamegeList, and Czidan_ScalRandom for CZidan
        // bullets, need at least 总数 entries because they are indexed without a length check.
        for (int i = 0; i < 总数; i++)
        {
            GameObject dm = null;
            if (DmChange.Length > i && DmChange[i] != null)
            {
                dm = DmChange[i];
            }
            else
            {
                dm = Dm;
            }

            GameObject go = Things.Get(dm);
            Vector3 lposAdd = new Vector3();
            if (poslist.Length > i)
            {
                if (启用随机)
                {
                    lposAdd += new Vector3(poslist[i].x * Global.BexX, poslist[i].y * Global.BexY, 0) + RandomRange.Vector3_(posrandom[i]);
                }
                else
                {
                    lposAdd += new Vector3(poslist[i].x * Global.BexX, poslist[i].y * Global.BexY, 0);
                }

            }

            float radichangeAdd = ThisRadius;
            if (radiuslist.Length > i)
            {
                if (启用随机)
                {
                    // For example, ThisRadius 90 and radiuslist[i] 15 give an angle of 105, plus a
                    // random amount from radiusrandom[i] when random spread is on.
                    radichangeAdd += radiuslist[i] + RandomRange.Float_(radiusrandom[i]);
                }
                else
                {
                    radichangeAdd += radiuslist[i];
                }


            }
            float speedChangeAdd = ThisSpeed;
            if (speedlist.Length > i)
            {
                if (启用随机)
                {
                    speedChangeAdd += speedlist[i] + RandomRange.Float_(speedrandom[i]);
                }
                else
                {
                    speedChangeAdd += speedlist[i];
                }

            }
            if (go.GetComponent<Zidan>() != null)
            {
                // A Zidan receives this transform and the local offset. A CZidan receives the
                // world position, lposAdd plus this position. Both get damage DamegeList[i]
                // multiplied by the factor passed to Init.
                go.GetComponent<Zidan>().Init(transform, lposAdd, dm.transform.localScale, DamegeList[i] * DamegeDuce, speedChangeAdd, radichangeAdd);
            }
            if (go.GetComponent<CZidan>() != null)
            {
                go.GetComponent<CZidan>().Init(
                    lposAdd  + transform.position,
                    radichangeAdd,
                    speedChangeAdd,
                    DamegeList[i] * DamegeDuce, Czidan_ScalRandom[i].x + RandomRange.Float_(Czidan_ScalRandom[i].y)
                    );
            }
        }
        Things.Save(gameObject);
    }
}
