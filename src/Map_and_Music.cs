/*
 * Switches the displayed background and music by index. BeginMap flips the Be透明 flags on Back
 * components so the old map fades out while the new one fades in. BeginMusic only records the
 * target clip; FixedUpdate then fades the AudioSource volume down, swaps the clip at zero, and
 * fades back up. ReadMap and SaveMap move both indices to and from Global.Game.
 */
using UnityEngine;
public class Map_and_Music : MonoBehaviour
{
    public GameObject Nowmap;
    public GameObject[] Map;
    public AudioClip[] Music;
    public int map_tage;
    public int music_tage;
    bool inited;
    public float volumeDuce = 0.03f;
    bool change;
    AudioClip changeto;
    public AudioClip PlayingMusic;
    public void ReadMap()
    {
        inited = true;
        map_tage = Global.Game.NowMap;
        music_tage = Global.Game.NowMusic;
        BeginMap(map_tage);
        BeginMusic(music_tage);
    }
    public void SaveMap()
    {
        // Skipped until ReadMap has run, so unread indices never overwrite the saved ones.
        if (!inited) return;
        Global.Game.NowMap = map_tage;
        Global.Game.NowMusic = music_tage;
    }
    public void BeginMap(int maptage)
    {
        map_tage = maptage;
        // The first map is simply shown, since there is no previous map to fade out.
        if (Nowmap == null)
        {
            Nowmap = Map[map_tage];
            Nowmap.GetComponent<Back>().Be透明 = false;
            return;
        }
        else
        {
            if (Nowmap == Map[map_tage])
            {
                return;
            }
            else
            {
                if (Nowmap != Map[map_tage])//如果目前渲染的图片不等于想要达到的图片，就把渲染的图片变成透明，并换值
                {
                    Nowmap.GetComponent<Back>().Be透明 = true;//修改透明标识，但是地图不会被修改
                    Nowmap = Map[map_tage];//保存值
                    Nowmap.GetComponent<Back>().Be透明 = false;//修改透明标识显现地图
                    return;
                }
            }
        }
    }
    public void BeginMusic(int musictage)
    {
        music_tage = musictage;
        // Both paths only queue the clip. Requesting the clip that is already playing does
        // nothing.
        if (PlayingMusic == null)
        {
            change = true;
            changeto = Music[music_tage];
            return;
        }
        else
        {
            if (PlayingMusic == Music[music_tage])
            {
                return;
            }
            if (PlayingMusic != Music[music_tage])
            {
                change = true;
                changeto = Music[music_tage];
                return;
            }
        }
    }
    public void FixedUpdate()//音乐变换是局部变化
    {
        if (change == true)
        {
            // With volumeDuce 0.03 from full volume, 33 steps leave about 0.01 and the 34th goes
            // below zero, so the swap happens after about 34 physics steps.
            GetComponent<AudioSource>().volume -= volumeDuce;

            if (GetComponent<AudioSource>().volume <= 0)
            {
                change = false;
                PlayingMusic = changeto;
                GetComponent<AudioSource>().Stop();
                if (changeto != null)
                {
                    // A null target leaves the source stopped while the volume climbs back.
                    GetComponent<AudioSource>().PlayOneShot(changeto);
                }
                return;
            }
        }
        else
        {
            if (GetComponent<AudioSource>().volume < 1)
            {
                GetComponent<AudioSource>().volume += volumeDuce;
            }
        }
    }
    public void InitMaps()
    {
        // Marks every map to fade out.
        for (int i = 0; i < Map.Length; i++)
        {
            Map[i].GetComponent<Back>().Be透明 = true;
        }
    }
}
