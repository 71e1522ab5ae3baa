/*
 * Gives the rest of the game static entry points for sound and visual effects. An instance in the
 * scene copies its inspector clips, prefabs and AudioSource into static fields in Start, so every
 * static method here depends on that Start having run first. Most visual effects are fetched with
 * Things.Get, given their start state by this_effect.Init and then positioned. The boss effect and
 * the text effects are created with Instantiate instead. The pickup, spawn, hit and graze sounds
 * share the isVitureplaying flag. FixedUpdate re-arms that flag every third fixed step and each of
 * those sounds clears it, so a burst plays at most one of those clips per three steps.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 赛高接口 限制需求3不得超过3
/// </summary>
public class Effect : MonoBehaviour
{
    public  Range range;
    public static Range ranges;
    public   GameObject _voidGameobject;
    public static GameObject voidGameobject;
    public   byte[] Music;
    public   AudioClip _被击音效;
    public   AudioClip _按钮音效;
    public   AudioClip _擦弹音效;
    public   AudioClip _击中音效;
    public   AudioClip _击破音效;
    public   AudioClip _拾取音效;
    public   AudioClip _生成弹幕音效;
    public AudioClip _释放技能音效;
    public static AudioClip BoobAudio;
    public static AudioClip beShoot;
    public static AudioClip anniu;
    public static AudioClip missdm;
    public static AudioClip hit;
    public static AudioClip distory;
    public static AudioClip peckup;
    public static AudioClip summondm;
    public   byte[] Paint;
    public   GameObject _boos释放符卡特效;
    public static GameObject BoosFukaeft;
    public   GameObject _文字特效;
    public static GameObject EffectText;
    public   GameObject _文字特效2;
    public static GameObject EffectText2;
    public GameObject _文字特效3;
    public static GameObject EffectText3;
    public   GameObject _擦弹特效;
    public   GameObject _击中特效;
    public   GameObject _击破特效;
    public   GameObject _拾取特效;
    public GameObject _拾取特效2;
    public GameObject _生成弹幕特效;
    public static GameObject MissDmEffect;
    public static GameObject HitEffect;
    public static GameObject DistoryEffect;
    public static GameObject PeckUpEffect;
    public static GameObject PeckUpEffect2;
    public static GameObject SummonDmEffect;
    public   byte[] Other;
    public AudioSource _PlayMusic;
    public static AudioSource PlayMusic;
    public static bool isVitureplaying; //防止音效过于密集
    /// <summary>
    /// PlayMusic stays null until this runs, so any sound method called earlier throws a
    /// NullReferenceException.
    /// </summary>
    void Start()
    {
        ranges = range;
        BoosFukaeft = _boos释放符卡特效;
        voidGameobject = _voidGameobject;
        EffectText = _文字特效;
        EffectText2 = _文字特效2;
        EffectText3 = _文字特效3;
        PlayMusic = _PlayMusic;
        BoobAudio = _释放技能音效;
        beShoot = _被击音效;
        missdm = _擦弹音效;
        hit = _击中音效;
        distory = _击破音效;
        peckup = _拾取音效;
        summondm = _生成弹幕音效;
        MissDmEffect = _擦弹特效;
        HitEffect = _击中特效;
        DistoryEffect = _击破特效;
        PeckUpEffect = _拾取特效;
        PeckUpEffect2 = _拾取特效2;
        SummonDmEffect = _生成弹幕特效;
    }


    //形象宣传
    public static void EffectImageAt标题(Sprite image,float L,float H)
    {
        // Places the object through Range.InRange at z -333. Init runs after that, so its reset of
        // z to Global.EffectZ is what remains.
        GameObject a = Things.Get(EffectText3);
        a.GetComponent<SpriteRenderer>().sprite =image;
        a.transform.position = Range.InRange(L, H, -333);
        a.GetComponent<this_effect>().Init();
    }




    // 拾取音效

    public static void PickUpMusic ()
    {
        // Throttled: the clip plays only if FixedUpdate has re-armed the flag since the last
        // throttled sound, and playing disarms it, so further calls in the same three-step window
        // are silent.
        if (isVitureplaying)
        {
            PlayMusic.PlayOneShot(peckup);
            isVitureplaying = false;
        }
    }





    //全局特效
    public static void Star_ClearAllThings()
    {
         // Each live this_effect checks Range.close in Update and returns itself through
         // Things.Save while it is set.
         Range.Close();
    }
    public static void End_ClearAllThings()
    {
       // Uses the Range instance captured in Start, so it also needs Start to have run.
       ranges.SetRange();
    }

    /// <summary>
    /// boss开始
    /// </summary>
    public static void BoosFukaAt(GameObject boos,float times)
    {
        // Unlike most effects this is a fresh Instantiate, and FukaEffectIN destroys it itself
        // when its time runs out or the boss is gone.
        Instantiate(BoosFukaeft).GetComponent<FukaEffectIN>().Begin_in(boos,times);
    }



    /// <summary>
    /// 拾取one点数
    /// </summary>
    public static void Pick_Power(Vector3 pos,float Xypy,int powerup=1)
    {
        // The spawn point is pos plus an offset whose x and y each come from
        // RandomRange.Float_(Xypy), scaled by Global.BexX_Y, with no z offset. Pick_Power_easy
        // differs only in the three flags passed first.
        Things.Get(PeckUpEffect2).GetComponent<PickIt>().Init(false, true,true,
            powerup, PeckUpEffect2, pos + new Vector3(RandomRange.Float_(Xypy), RandomRange.Float_(Xypy), 0) * Global.BexX_Y,100);

    }
    public static void Pick_Power_easy(Vector3 pos, float Xypy,int powerup=1) //快速拾取
    {
        Things.Get(PeckUpEffect2).GetComponent<PickIt>().Init(true, false,false,
            powerup, PeckUpEffect2, pos + new Vector3(RandomRange.Float_(Xypy), RandomRange.Float_(Xypy), 0) * Global.BexX_Y,100);
    }







    /// <summary>
    /// 拾取 only gread
    /// </summary>
    public static void Pick_Greads(Vector3 pos, float Xypy,int greads=100)
    {
        // Uses the same placement as Pick_Power, but with PeckUpEffect, a power value of zero and
        // greads as the last argument. The _EasyGet variant passes the first three flags as true,
        // false, false.
        Things.Get(PeckUpEffect).GetComponent<PickIt>().Init(false, false,true,
            0,PeckUpEffect, pos + new Vector3(RandomRange.Float_(Xypy), RandomRange.Float_(Xypy), 0) * Global.BexX_Y,greads);

    }
    public static void Pick_Greads_EasyGet(Vector3 pos, float Xypy,int gread=10) //快速拾取
    {
        Things.Get(PeckUpEffect).GetComponent<PickIt>().Init(true, false, false,0,
            PeckUpEffect, pos + new Vector3(RandomRange.Float_(Xypy), RandomRange.Float_(Xypy), 0) * Global.BexX_Y,gread);
    }








    /// <summary>
    /// Parents the object to Self.This before Init, which makes Init keep oldscal instead of
    /// multiplying it by Global.BexX_Y. The final z of -5 replaces the Global.EffectZ that Init
    /// wrote.
    /// </summary>
    public static GameObject UseBoobin(Vector3 pos, GameObject effectThings)
    {
        var a = Things.Get(effectThings);
        a.transform.SetParent(Self.This.transform);
        a.GetComponent<this_effect>().Init();
        a.transform.position = new Vector3(pos.x + Random.Range(-effectThings.GetComponent<this_effect>().RangeX,
         effectThings.GetComponent<this_effect>().RangeX) * auto_size.ConstBexX
         ,
            pos.y + Random.Range(-effectThings.GetComponent<this_effect>().RangeY,
             effectThings.GetComponent<this_effect>().RangeY) * auto_size.ConstBexY, -5);
        return a;
    }
    public static void BeShootSelf(Vector3 pos)
    {
        // Not throttled, and pos is ignored: every call plays beShoot.
        PlayMusic.PlayOneShot(beShoot);
    }
    /// <summary>
    /// 生成弹幕特效
    /// </summary>
    /// <param name="audio">音效</param>
    public static void SummonDm(AudioClip audio)
    {
        // The clip comes from the caller rather than summondm, but it shares the throttle flag
        // with the hit, graze and pickup sounds.
        if (isVitureplaying)
        {
            PlayMusic.PlayOneShot(audio);
            isVitureplaying = false;
        }
    }
    /// <summary>
    /// Static, so every Effect instance that runs FixedUpdate advances the same counter.
    /// </summary>
    static int c = 0;
    /// <summary>
    /// 计时器作用
    /// </summary>
    public void FixedUpdate()
    {
        // Steps 1 and 2 do nothing. On step 3 the flag is re-armed and the count restarts at 0.
        c++;
        if (c >= 3)
        {
              isVitureplaying = true;
             c = 0;
        }
    }
    public static void Hit_in(Vector3 pos)
    {
        if (isVitureplaying)
        {
            PlayMusic.PlayOneShot(hit);
            isVitureplaying = false;
        }
        // The hit effect is added even when the throttle skipped the sound.
        AddEffect(HitEffect, pos);
    }
    public static void Destory_at(Vector3 pos)
    {
        // Destruction sounds bypass the throttle, so simultaneous destructions each play a clip.
        PlayMusic.PlayOneShot(distory);
        AddEffect(DistoryEffect, pos);
    }
    public static void Destory_at_鬼火(Vector3 pos)
    {    PlayMusic.PlayOneShot(summondm);
        AddEffect(DistoryEffect, pos);
    }
    public static void MissDm_of(Vector3 pos)
    {
        if (isVitureplaying)
        {
            PlayMusic.PlayOneShot(missdm);
            isVitureplaying = false;
        }
        AddEffect(MissDmEffect, pos);
    }
    public static GameObject AddEffect(GameObject effect, Vector3 pos)
    {
        var a = Things.Get(effect);
        a.GetComponent<this_effect>().Init();
        // Jitter is read from the prefab passed in, not the fetched copy. With RangeX 0.5 and
        // auto_size.ConstBexX 2, the x offset falls between -1 and 1. The z is set to
        // Global.EffectZ.
        a.transform.position = new Vector3(pos.x + Random.Range(-effect.GetComponent<this_effect>().RangeX,
            effect.GetComponent<this_effect>().RangeX) * auto_size.ConstBexX
            ,
            pos.y + Random.Range(-effect.GetComponent<this_effect>().RangeY,
             effect.GetComponent<this_effect>().RangeY) * auto_size.ConstBexY, Global.EffectZ);
        return a;
    }

    /// <summary>
    /// 特效文字出现 ,推荐此方法
    /// </summary>
    public static void EffectText_at(string text, GameObject baseobj, Vector3 Locatpos, Vector2 SizeDelta)
    {
        // SetParent keeps the world position, but localPosition is set right after. The text
        // therefore lands at Locatpos, scaled by auto_size, relative to baseobj at local z -0.5.
        var a = Instantiate(EffectText);
        a.gameObject.GetComponent<RectTransform>().sizeDelta = SizeDelta;
        a.GetComponent<this_Text>().strings = text;
        a.gameObject.GetComponent<RectTransform>().SetParent(baseobj.transform);
        a.gameObject.transform.localPosition = new Vector3(Locatpos.x * auto_size.ConstBexX, Locatpos.y * auto_size.ConstBexY, -0.5f);
    }
    public static void EffectText_at(string text, GameObject baseobj, Vector3 Locatpos, float Radius, Vector2 SizeDelta)
    {
        // Wraps once only: -90 becomes 270 and 400 becomes 40, but -400 becomes -40.
        Radius += Radius < 0 ? 360 : Radius > 360 ? -360 : 0;
        var a = Instantiate(EffectText);
        a.gameObject.GetComponent<RectTransform>().sizeDelta = SizeDelta;
        a.GetComponent<this_Text>().strings = text;
        a.gameObject.GetComponent<RectTransform>().SetParent(baseobj.transform);
        a.gameObject.transform.localPosition = new Vector3(Locatpos.x * auto_size.ConstBexX, Locatpos.y * auto_size.ConstBexY, -0.5f);
        a.gameObject.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, Radius) };
        
    }
    /// <summary>
    /// 不实现缩放
    /// </summary>
    public static void EffectText_at2(string text, GameObject baseobj, Vector3 Locatpos, int size,Color color=new Color())
    {
        // Sizes the text by fontSize instead of sizeDelta.
        var a = Instantiate(EffectText2); 
        a.gameObject.GetComponent<Text>().fontSize = size;
        a.GetComponent<this_Text>().strings = text;
        a.gameObject.GetComponent<RectTransform>().SetParent(baseobj.transform);
        a.gameObject.transform.localPosition = new Vector3(Locatpos.x * auto_size.ConstBexX, Locatpos.y * auto_size.ConstBexY, -0.5f);
        // The default argument equals default(Color), which is fully transparent black, so that
        // exact color can't be requested and the prefab's color stays instead.
        if (color != default(Color))
        {
            a.GetComponent<Text>().color = color;
        }
    }
    public static void EffectText_at2(string text, Vector3 Locatpos, float Radius,Vector2 SizeDelta,Color color=new Color())
    {
        Radius += Radius < 0 ? 360 : Radius > 360 ? -360 : 0;
        var a = Instantiate(EffectText2); 
        a.gameObject.GetComponent<RectTransform>().sizeDelta = SizeDelta;
        a.GetComponent<this_Text>().strings = text;
        // This overload has no base object: the text is always parented to GlobalTool.canvass.
        a.gameObject.GetComponent<RectTransform>().SetParent(GlobalTool.canvass.transform);
        a.gameObject.transform.localPosition = new Vector3(Locatpos.x * auto_size.ConstBexX, Locatpos.y * auto_size.ConstBexY, -0.5f);
        a.gameObject.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, Radius) };
        if (color != default(Color))
        {
            a.GetComponent<Text>().color = color;
        }
    }
}
