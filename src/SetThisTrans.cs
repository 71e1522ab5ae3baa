/*
 * Lets touch gestures edit one selected object at a time: one finger drags it, two fingers scale
 * it, and three fingers change the alpha of its images. Every instance registers in the static
 * DisplayObj list from Start until OnDestroy. ChangeDisplayThis clears DisPlay on all instances
 * and sets it on the caller, and only an instance with DisPlay set reads touches in FixedUpdate. A
 * change in finger count resets the stored reference positions through InitFingers.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetThisTrans : MonoBehaviour
{
    public bool DisPlay;
    public int ObjAllnums;

    public taget NowTaget;
    public GameObject[] images;
    public bool RadiuScals;

    public static List<SetThisTrans> DisplayObj = new List<SetThisTrans>();
    public enum taget//选择目标
    {
        无触屏,
        一根手指_位置,
        两个手指_大小,
        三根手指_透明度
    }
    /// <summary>
    /// Shared copy of the active instance's gesture mode. It is set before the switch, so it shows
    /// the mode from the previous step.
    /// </summary>
    public static taget Nowtage;
    private Vector2 oldfingerpos_onetouch;//一个手指的时候位置参考
    private Vector2 old_twofinger_one, old_twofinger_two;//两个手指的时候大小参考
    Vector3 oldscals;//大小改变前参考
    private Vector2 oldthreeone, oldthreetwo, oldthreethr;//三个手指的时候修改透明度参考
    public static string GetNowTage()
    {
        return Nowtage.ToString();
    }
    // Use this for initialization
    public void Start()
    {
        DisplayObj.Add(this);
    }
    public void OnDestroy()
    {
        DisplayObj.Remove(this);
    }
    public void ChangeDisplayThis()
    {
        for (int a = 0; a < DisplayObj.Count; a++)
        {
            DisplayObj[a].DisPlay = false;//取消其他所有对象
        }
        DisPlay = true;//保留当前对象
    }
    void FixedUpdate()
    {
        ObjAllnums = DisplayObj.Count;
        if (!DisPlay) return;
        Nowtage = NowTaget;
        int fingersTouch = Input.touchCount;
        switch (fingersTouch)
        {
            case 1://一根手指可以移动位置
                {
                    if (NowTaget != taget.一根手指_位置)
                    {
                        InitFingers();
                        NowTaget = taget.一根手指_位置;
                    }
                    // Vector2.zero means no reference yet, so the first touch frame only records
                    // the position. After that, the pixel delta is added directly to the world
                    // position.
                    if (oldfingerpos_onetouch != Vector2.zero)
                    {
                        Vector3 wantto;
                        wantto = Input.touches[0].position - oldfingerpos_onetouch;
                        transform.position += wantto;
                    }
                    oldfingerpos_onetouch = Input.touches[0].position;
                    return;
                }
            case 2://两根手指可以改变大小
                {
                    if (NowTaget != taget.两个手指_大小)
                    {
                        InitFingers();
                        NowTaget = taget.两个手指_大小;
                    }
                    // The first two-finger frame stores both positions and the starting scale.
                    // Later frames scale from that start, not from the previous frame.
                    if (old_twofinger_one == Vector2.zero && old_twofinger_two == Vector2.zero)
                    {
                        old_twofinger_one = Input.touches[0].position;
                        old_twofinger_two = Input.touches[1].position;
                        oldscals = transform.localScale;
                        return;
                    }
                    float changeX;
                    float changeY;
                    // Each axis uses the ratio of current to starting finger spread. A spread of
                    // 100 px widening to 150 px gives 1.5, so a scale x of 2 becomes 3.
                    changeX = Mathf.Abs(Input.touches[1].position.x - Input.touches[0].position.x) / Mathf.Abs(old_twofinger_two.x - old_twofinger_one.x);
                    changeY = Mathf.Abs(Input.touches[1].position.y - Input.touches[0].position.y) / Mathf.Abs(old_twofinger_two.y - old_twofinger_one.y);
                    // RadiuScals keeps proportions by reusing the x ratio for y.
                    if (RadiuScals) changeY = changeX;
                    transform.localScale = new Vector3(oldscals.x * changeX, oldscals.y * changeY, oldscals.z);
                    return;
                }
            case 3://三根手指可以改变透明度
                {
                    if (NowTaget != taget.三根手指_透明度)
                    {
                        InitFingers();
                        NowTaget = taget.三根手指_透明度;
                    }
                    if (oldthreeone != Vector2.zero && oldthreetwo != Vector2.zero && oldthreethr != Vector2.zero)
                    {
                        // Sum of the three fingers' vertical movement since the last step. Every
                        // 500 px of it adds 1 to alpha, so each finger moving up 50 px adds 0.3.
                        float duce = Input.touches[0].position.y + Input.touches[1].position.y + Input.touches[2].position.y - oldthreeone.y - oldthreetwo.y - oldthreethr.y;
                        for (int a = 0; a < images.Length; a++)
                        {
                            ImageOf.set_GameObjectColor(ref images[a], ImageOf.GameObject(images[a]) + new Color(0, 0, 0, duce / 500));
                        }
                    }
                    oldthreeone = Input.touches[0].position;
                    oldthreetwo = Input.touches[1].position;
                    oldthreethr = Input.touches[2].position;
                    return;
                }
            // No touch, or four or more fingers, ends editing and clears all references.
            default:
                NowTaget = taget.无触屏;
                InitFingers();
                return;
        }
    }
    private void InitFingers()//初始化所有值
    {
        oldfingerpos_onetouch = Vector2.zero;
        old_twofinger_one = Vector2.zero;
        old_twofinger_two = Vector2.zero;
        oldthreeone = Vector2.zero;
        oldthreetwo = Vector2.zero;
        oldthreethr = Vector2.zero;
    }
}
