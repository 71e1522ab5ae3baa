/*
 * Cross-fades map videos and background music behind the 幕布 sprite. LoadMap or LoadMap_fast queue
 * a clip in Next; Update fades 幕布 to opaque, swaps the VideoPlayer clip once full opacity has set
 * CanConvers, waits loadlighttime, then fades 幕布 out again. PlayMusic queues Nextplay in the same
 * way: volume falls to zero, the new clip starts, and volume climbs back to musicscal. Both fades
 * step by Global.Updatetime / tickspeed per frame.
 */
using UnityEngine;
using UnityEngine.Video;

public class MapLoadManager : MonoBehaviour
{
    public datafloat MusicScal = new datafloat("MusicScal",0.5f);
    public VideoPlayer player;
    public VideoClip NowClip;

    public SpriteRenderer 幕布;

    public bool Light;
    public bool CanConvers;

    public VideoClip Next;
    public AudioClip Nextplay;
    public float showA;

    public float loadtime;

    public float loadlighttime;

    public float tickspeed = 1.5f;
    public float musicscal;

    public bool beginplay;
    /// <summary>
    /// Queues a clip with a pause of 1 unit of Global.Updatetime after the swap. A clip already
    /// playing or already queued is ignored, so repeat calls do not restart the fade.
    /// </summary>
    public void LoadMap(VideoClip a) {
        loadtime = 1f;
        if(NowClip != a && Next != a) {
            Next = a;
        }
    }

    /// <summary>
    /// Same as LoadMap but with no pause, so 幕布 starts fading out in the same Update that swaps the
    /// clip.
    /// </summary>
    public void LoadMap_fast(VideoClip a) {
        loadtime = 0f;
        if (NowClip != a && Next != a) {
            Next = a;
        }
    }

    public void PlayMusic(AudioClip clips) {
        if (clips != GetComponent<AudioSource>().clip) {
            beginplay = false;
            Nextplay = clips;
        }
    }

    public void Start() {
        幕布.color = new Color(0, 0, 0, 1);
        // musicscal is read from MusicScal only once, here, and then sets the target volume for
        // every later fade-in.
        musicscal = MusicScal.Item;
        this.GetComponent<AudioSource>().volume = 0;
    }

    public void Update()
    {
        NowClip = player.clip;
        if (Next != null)
        {
            // CanConvers comes from the alpha check at the end of the previous Update, so the clip
            // changes only after 幕布 has reached full opacity.
            if (CanConvers)
            {
                player.clip = Next;
                Next = null;
                Light = true;
                loadlighttime = loadtime;
            }
            else {
                Light = false;
            }
        }

        if (!Light)
        {
            if (幕布.color.a < 1f)
            {
                // With tickspeed 1.5, alpha rises by Updatetime/1.5 per frame, so going from 0 to
                // 1 takes 1.5 units of summed Global.Updatetime.
                幕布.color += new Color(0f, 0f, 0f, Global.Updatetime / tickspeed);
            }
        }
        else
        {
            if(loadlighttime> 0f) {
                loadlighttime -= Global.Updatetime;
            }
            else {
                if (幕布.color.a > 0f)
                {
                    幕布.color -= new Color(0f, 0f, 0f, Global.Updatetime / tickspeed);
                }
            }
        }

        // Start sets volume to 0, so the first Update sets beginplay at once and a queued clip
        // plays without a fade-out.
        if (!beginplay) {
            if(this.GetComponent<AudioSource>().volume >0)
            {
                this.GetComponent<AudioSource>().volume-= Global.Updatetime / tickspeed;
            }
            else {
                beginplay = true;
            }
        }else {
            if(Nextplay != null) {
                this.GetComponent<AudioSource>().clip = Nextplay;
                this.GetComponent<AudioSource>().Play();
                Nextplay = null;
            }
            if (this.GetComponent<AudioSource>().volume < musicscal) {
                this.GetComponent<AudioSource>().volume += Global.Updatetime / tickspeed;
            }
        }
        showA = 幕布.color.a;
        if (幕布.color.a >= 1f)
        {
            CanConvers = true;
        }
        else
        {
            CanConvers = false;
        }
    }
}
