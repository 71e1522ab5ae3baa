/*
 * While time runs, spawns a copy of one of nine prefab fields every half second of TimeOut.Time.
 * Each copy appears at the top of the field (Range.Ymax) with a random x.
 */
using UnityEngine;

public class happy : MonoBehaviour
{
    public float are = 20;
    public GameObject h;
    public GameObject p;
    public GameObject a;
    public GameObject y;
    public GameObject b;
    public GameObject i;
    public GameObject r;
    public GameObject t;
    public GameObject d;
    bool happys = true;
    bool birth = true;
    public float heigh;
    public float center;
    public float timed;
    private void Update()
    {
        if (TimeOut.run == false) return;
        heigh = Range.Ymax;
        center = (Range.Xmax + Range.Xmin) / 2;
        // With are equal to center, the spawn x range is 0 to 2·center. For example, Xmin -200 and
        // Xmax 600 give center 200 and x between 0 and 400.
        are = center;
        // timed jumps to the current time, so at most one spawn happens per frame and spawns are
        // spaced more than 0.5 s apart.
        if (timed + 0.5f < TimeOut.Time)
        {
            timed = TimeOut.Time;
            随机obj();
            if (happys && timed > 1)
                happys = false;
            if (birth && timed > 0)
                birth = false;
        }
    }

    private void Start()
    {
        timed = 0;
    }

    private void 随机obj()
    {
        // The integer overload excludes 9, so each of the cases 0..8 has a 1-in-9 chance.
        switch (Random.Range(0, 9))
        {
            case 8:
                {
                    add(h);
                    break;
                }
            case 7:
                {
                    add(a);
                    break;
                }
            case 6:
                {
                    add(p);
                    break;
                }
            case 5:
                {
                    add(y);
                    break;
                }
            case 4:
                {
                    add(b);
                    break;
                }
            case 3:
                {
                    add(i);
                    break;
                }
            case 2:
                {
                    add(r);
                    break;
                }
            case 1:
                {
                    add(t);
                    break;
                }
            case 0:
                {
                    add(d);
                    break;
                }
            default:
                {
                    add(h);
                    break;
                }
        }
    }

    private  void add(GameObject abs)
    {
        abs.transform.position = new Vector3(0, heigh, -0.1f);
        GameObject obj = Instantiate(abs);
        obj.transform.position = new Vector3((Random.Range(center - are, center + are)), heigh, -0.1f);
        // Copies are scaled to 39 in x and y regardless of the prefab's own scale.
        obj.transform.localScale = new Vector3(100 * 0.39f, 100 * 0.39f, 1);
    }
    private void add(GameObject abs, float x)
    {
        abs.transform.position = new Vector3(0, heigh, -0.1f);
        GameObject obj = Instantiate(abs);
        obj.transform.position = new Vector3(x, heigh, -0.1f);
        obj.transform.localScale = new Vector3(100 * 0.39f, 100 * 0.39f, 1);
    }
    
}
