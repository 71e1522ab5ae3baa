/*
 * Holds every Stage in order and addresses them by 1-based stage number. End reports true once the
 * last stage has ended and no enemies remain.
 */
using UnityEngine;
using UnityEngine.Video;

public class StageClass : MonoBehaviour
{
    public Stage[] Allstages;
    public int 面数;
    public void Update()
    {
        面数 = Global.Game.Stage面数;
    }
    public void Init()
    {
        for(int i=0;i<Allstages.Length;i++)
        {
            Allstages[i].Init();
        }
    }
    public void Begin(int stage面数_1_6)
    {
        // Numbers past the end of the array are ignored.
        if(stage面数_1_6-1< Allstages.Length)
        Allstages[stage面数_1_6 - 1].Begin();
    }
    public bool End()
    {
        if (Allstages[Allstages.Length - 1].Ends && !Enemy数量.ishaveEnemy) return true;
        return false;
    }
    public VideoClip 提前加载(int stage)
    {
        return Allstages[stage - 1].提前加载地图;
    }
}
