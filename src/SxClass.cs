/*
 * Manages a group of Sx lasers fired together. In the editor, OnValidate with 全部保存 records the
 * child lasers as templates in SxBaseClass and sets each one's angle, speed and optionally
 * position. At run time, Init copies settings from a template group and positions and rotates this
 * object with a random offset. It then creates one laser per template via Things.Get, or
 * reinitialises the existing ones, aiming each at the player or at a fixed angle. Each Sx removes
 * itself from SxClasss when released, and Update releases the group once that list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SxClass : MonoBehaviour
{// 管理一个类机的激光发射
    [Space(30)]
    public bool 全部保存;
    public bool 线性角度_集中角度 = true;
    public float 初始化偏移;
    public float 初始化角度;
    public List<GameObject> SxBaseClass;
    public float 激光随机偏移;
    public bool 自机角度;
    public List<GameObject> SxClasss;
    public float SetSpeed;
    public float 首角度;
    public float 叠加角度;
    public Vector2 角度集中点;
    public float 半径;
    public bool 保存距离;
    private float selfpianyi;
    


    public void OnValidate()
    {

        if (全部保存)
        {
            SxBaseClass = new List<GameObject>();
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                Vector2 vec = child.transform.localPosition;
                
                float rot;
                if (线性角度_集中角度)
                {
                    // Linear mode: 首角度 0 and 叠加角度 90 with four children give 0, 90, 180, 270.
                    rot = 首角度 +  i * 叠加角度;
                }
                else
                {
                    // Concentration mode aims each child by its local position relative to 角度集中点
                    // and never repositions it.
                    保存距离 = false;
                    rot = Rad.Vector(vec, 角度集中点);

                }

                if(保存距离)
                {
                    // Places the child on a circle of radius 半径 around this object, at its
                    // assigned angle.
                    child.transform.localPosition = To.TranslateRotation3_s(rot) * 半径;
                }
                
                child.GetComponent<Sx>().Flag = rot;
                child.transform.localRotation = new Quaternion { eulerAngles = To.Rotation(rot) };
                child.GetComponent<Sx>().Speed = SetSpeed;


                SxBaseClass.Add(child);
            }
            // Both fields now reference the same list object.
            SxClasss = SxBaseClass;
        }

    }

    public void Init(GameObject SxClassbase ,GameObject fatherp, Vector3 lpos, float Flags)
    {
        SxBaseClass = SxClassbase.GetComponent<SxClass>().SxBaseClass;
        初始化偏移 = SxClassbase.GetComponent<SxClass>().初始化偏移;
        初始化角度 = Flags;
        激光随机偏移 = SxClassbase.GetComponent<SxClass>().激光随机偏移;
        自机角度 = SxClassbase.GetComponent<SxClass>().自机角度;

        // One random offset per Init, used for the group's rotation and, in fixed-angle mode, by
        // every laser.
        selfpianyi = RandomRange.Float_(初始化偏移);

        if (fatherp != null)
        {// 如果父物体不为空，设置为其父物体
            transform.SetParent(fatherp.transform);
        }

        transform.localPosition = new Vector3(lpos.x,lpos.y,Global.OxZ);
        transform.SetParent(GlobalTool.DmList);
        transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, 初始化角度 + selfpianyi) }; //  高精度化
        transform.localScale = SxClassbase.transform.localScale * Global.BexX_Y;


        // No children builds a new list; a child count equal to the template count reinitialises
        // SxClasss; any other count leaves the lasers untouched.
        if (transform.childCount == 0)
        {// 如果激光已经销毁，重新生成激光类的激光

            SxClasss = new List<GameObject>();
            for (int i = 0; i < SxBaseClass.Count; i++)
            {


                
                GameObject child = Things.Get(SxBaseClass[i]);

                // Aim origin is the group position plus the template's local offset, without
                // applying rotation or scale.
                Vector3 ppx = transform.position + SxBaseClass[i].transform.localPosition;
                float target;

                if(自机角度)
                {
                    target = Rad.Vector(ppx, Self.postation) + RandomRange.Float_(激光随机偏移);
                }
                    else
                {
                    // Fixed mode: group angle plus the template's stored Flag, the shared group
                    // offset and a per-laser random offset.
                    target = 初始化角度 + SxBaseClass[i].GetComponent<Sx>().Flag + selfpianyi + RandomRange.Float_(激光随机偏移);
                
                }
               


                child.GetComponent<Sx>().Init(transform,
                    SxBaseClass[i].transform.localPosition, 
                    SxBaseClass[i].GetComponent<Sx>().Base, 
                     target,  SxBaseClass[i].GetComponent<Sx>().Speed,  this);
                SxClasss.Add(child);

            }

        }
        else if(transform.childCount == SxBaseClass.Count)
        {// 如果激光没有销毁，重置激光类的激光

            // Index i pairs each existing laser with the template at the same index.
            for (int i = SxClasss.Count - 1; i >= 0; i--)
            {
                GameObject child = SxClasss[i];
                Vector3 ppx = transform.position + SxBaseClass[i].transform.localPosition;
                float target;

                if (自机角度)
                {
                    target = Rad.Vector(ppx, Self.postation) + RandomRange.Float_(激光随机偏移);
                }
                
                else
                {
                    target = 初始化角度 + SxBaseClass[i].GetComponent<Sx>().Flag + selfpianyi + RandomRange.Float_(激光随机偏移);     
                }

                child.GetComponent<Sx>().Init(transform,
                    SxBaseClass[i].transform.localPosition,
                    SxBaseClass[i].GetComponent<Sx>().Base,

                    target, SxBaseClass[i].GetComponent<Sx>().Speed, this);
            }
        }

    }
    public void Update()
    {
        // Each Sx.Dm_destery removes its entry, so an empty list means every laser is gone and the
        // group is released.
        if (SxClasss.Count <= 0)
        {
            Destery();
        }
    }




    public void Destery()
    {
        // Runs in reverse because each Dm_destery removes its entry from SxClasss, which would
        // shift the remaining indices in a forward loop.
        for( int i = SxClasss.Count - 1; i >= 0 ; i--)
        {
            SxClasss[i].GetComponent<Sx>().Dm_destery();
        }

        Things.Save(gameObject);
    }



}
