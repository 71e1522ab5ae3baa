/*
 * Times and spawns one shot pattern for Selfshoot, taking a pooled ZidanClass prefab and a damage
 * value per level from five-entry arrays.
 */
using UnityEngine;

public class ShootStyle : MonoBehaviour
{
    public float Shoottime;
    public float[] ShootimeDuce;
    public GameObject[] ZidanClass = new GameObject[5];
    public Vector3 LposAdd;
    public float[] damegeList = new float[5];
    public void DisplayInUpdate(ref float addtime, int shootlevel, Vector3 pos)
    {
        // Per-level adjustments apply only when ShootimeDuce has exactly five entries. With
        // Shoottime 0.1 and ShootimeDuce[2] at -0.02, level 2 fires once addtime passes 0.08.
        if (addtime > Shoottime + (ShootimeDuce == null || ShootimeDuce.Length != 5 ? 0 : ShootimeDuce[shootlevel]))
        {
            addtime = 0;
            InstatalZidanclass(shootlevel, pos + new Vector3(LposAdd.x * Global.BexX, LposAdd.y * Global.BexY, 0));
        }
    }

    public void InstatalZidanclass(int shootlevel, Vector3 postion)
    {
        var go = Things.Get(ZidanClass[shootlevel]);
        go.GetComponent<ZidanClass>().Init(damegeList[shootlevel], postion);
        Global.Game.allshoot+=(int)go.GetComponent<ZidanClass>().总数;
    }

}
