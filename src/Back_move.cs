/*
 * Scrolls a tall background rect down each fixed step while On is set and TimeOut.run holds. The
 * speed is tied to the shown height and to Global.Game.gamespeed. When y is no longer above
 * MapDown, it counts a repeat in 重复次数 and calls Then.
 */
using UnityEngine;

public class Back_move : MonoBehaviour
{
    public RectTransform myrect;
    public uint 背景数量;
    public bool On = false;

    public float MapShowHeigh;
    public float MapDown;
    public float MoveMap;

    public uint 重复次数;
    Vector3 oldsc;
    // Start is called before the first frame update
    void Start()
    {
        重复次数 = 0;
        myrect.transform.localPosition = Re.Vector3("y", 0, myrect.transform.localPosition);
        oldsc = transform.localScale;
    }

    private void FixedUpdate()
    {
        if (!On)
        {
            return;
        }
        MapShowHeigh = (myrect.rect.height * transform.localScale.y);
                    // MapDown is -(H*(背景数量-1)); for example, height 1000 at scale 1 with 3
                    // backgrounds gives -2000.
                    MapDown = -(MapShowHeigh * 背景数量 - MapShowHeigh);
        // The step per unit of Global.Fix is -H/gamespeed; with H 1000 and gamespeed 200 that is
        // -5.
        MoveMap = -MapShowHeigh / Global.Game.gamespeed;
        if (TimeOut.run)
        {
            //移动地图
            if (myrect.transform.localPosition.y > MapDown)
            {
                myrect.transform.localPosition = Plus.Vector3("y", MoveMap * Global.Fix, myrect.transform.localPosition);
            }
            else
            {
                重复次数 += 1;
                Then();
            }
        }
    }
    void Then()
        {
        myrect.transform.localPosition = Re.Vector3("y", MoveMap * Global.Fix, myrect.transform.localPosition);
    }
}
