/*
 * Steers a bullet toward the nearest enemy found through Enemy数量. It works with either a Zidan or
 * a CZidan on the same object by reading and writing that component's elapsed time and angle.
 * Nothing happens before BeginTime. With DoitOnce the bullet is aimed once and marked changed, and
 * every later Update returns early. Otherwise it turns toward the target by at most AddRadiusSpeed
 * times Global.FixeUpdate per frame.
 */
using UnityEngine;

public class ZidanGotoEnemy : MonoBehaviour
{
    public Enemy数量 enemy;
    public GameObject nears;
    public float AddRadiusSpeed;
    public float BeginTime;
    float Thistime;
    public bool HalfSelf = true;
    public bool DoitOnce;
    void Start()
    {
        enemy = Enemy数量.Object;
    }
    public void Update()
    {
        // A value of -1 marks that neither bullet component was found, and the method returns
        // below.
        float radius = -1f;
        if (GetComponent<Zidan>() != null)
        {
            Thistime = GetComponent<Zidan>().ThisTime;
            radius = GetComponent<Zidan>().Radius;
            if (DoitOnce && GetComponent<Zidan>().Changeed)
            {
                return;
            }
        }
        else if (GetComponent<CZidan>() != null)
        {
            Thistime = GetComponent<CZidan>().Thistime;
            radius = GetComponent<CZidan>().Radiu;
            if (DoitOnce && GetComponent<CZidan>().Changeed)
            {
                return;
            }
        }
        if (radius == -1) return;
        if (Thistime > BeginTime)
        {
            nears = enemy.NearstEnemy(transform.position);
            // A Zidan also gets Change(), taking NewSpeed and newcolor, and is marked changed even
            // when no enemy exists. A CZidan is only marked changed.
            if (DoitOnce)
            {
                if (GetComponent<Zidan>() != null)
                {
                    GetComponent<Zidan>().Change();
                    if (nears != null)
                    {
                        GetComponent<Zidan>().Radius = Rad.Vector(transform.position, enemy.NearstEnemy(transform.position).transform.position);
                    }
                }
                else
                {
                    if (nears != null)
                    {
                        GetComponent<CZidan>().Radiu = Rad.Vector(transform.position, enemy.NearstEnemy(transform.position).transform.position);
                    }
                    GetComponent<CZidan>().Changeed = true;
                }

            }
            else
            {
                if (nears != null)
                {
                    float _Radius = Rad.Vector(transform.position, nears.transform.position);
                    // Both angles are moved into [0, 360) so that their difference compares
                    // correctly across the -180/180 seam.
                    if (_Radius < 0) _Radius += 360;
                    if (radius < 0) radius += 360;
                    float chacha = radius - _Radius;
                    if (chacha == 0) return;
                    // With HalfSelf, a target more than 90 degrees away from the current heading
                    // is ignored, so the bullet never turns back toward enemies behind it.
                    if (HalfSelf && Mathf.Abs(chacha) > 90 && Mathf.Abs(chacha) < 270) return;
                    // For example, with heading 10 and target 350, chacha is -340, passes the
                    // HalfSelf test and becomes 20. With a step of 5, the heading then drops to 5.
                    if (chacha < 0) chacha = 360 + chacha;
                    // A difference within one step of zero, on either side, snaps the heading
                    // straight onto the enemy instead of overshooting it.
                    if (chacha < AddRadiusSpeed * Global.FixeUpdate || chacha > 360 - AddRadiusSpeed * Global.FixeUpdate)
                    {
                        if (GetComponent<Zidan>() != null)
                        {
                            GetComponent<Zidan>().Radius = Rad.Vector(transform.position, enemy.NearstEnemy(transform.position).transform.position);
                        }
                        else
                        {
                            GetComponent<CZidan>().Radiu = Rad.Vector(transform.position, enemy.NearstEnemy(transform.position).transform.position);
                        }
                    }
                    else
                    {
                        if (chacha < 180)
                        {
                            if (GetComponent<Zidan>() != null)
                            {
                                GetComponent<Zidan>().Radius -= AddRadiusSpeed * Global.FixeUpdate;
                            }
                            else
                            {
                                GetComponent<CZidan>().Radiu -= AddRadiusSpeed * Global.FixeUpdate;
                            }
                        }
                        else
                        {
                            if (GetComponent<Zidan>() != null)
                            {
                                GetComponent<Zidan>().Radius += AddRadiusSpeed * Global.FixeUpdate;
                            }
                            else
                            {
                                GetComponent<CZidan>().Radiu += AddRadiusSpeed * Global.FixeUpdate;
                            }
                        }
                    }
                }
            }
        }
    }
}
