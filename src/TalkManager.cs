/*
 * Drives the in-game dialogue panel and spawns speech bubbles. Say fills the text and portraits
 * and starts a 7-second countdown. FixedUpdate acts only while gameing_button_menager is in the
 * 游戏中 state: it shows the panel, keeps TimeOut paused, and calls Continius when the countdown
 * ends; the continius button can also call it. Continius hides the panel and resumes TimeOut.
 * Talk_from instead instantiates a Talkcloude bubble tied to a game object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkManager : MonoBehaviour
{
    public enum Taget
    {
        leftSays, rightSays, nobodySays
    }
    public static TalkManager thisobj;
    [SerializeField]public RectButton continius;
    public bool See;
    public bool LeftSay;
    public bool RightSay;
    public bool hide;

    public GameObject all;
    public Image left;
    public Image right;
    public Text text;

    public Text timeduce;
    public float seetime;

    public Sprite nosprite;

    public GameObject talkcloudeobj;
    public void Awake() {
        // thisobj holds the instance that woke last; if there are several, that one replaces the
        // others.
        thisobj = this;
    }

    public void Start() {
        left.sprite = null;
        right.sprite = null;
        continius.Do = Continius;
    }

    public void FixedUpdate() {
        if (gameing_button_menager.nowtaget != gameing_button_menager.Taget.游戏中) {
            return;
        }
        if (!See) {
            all.gameObject.SetActive(false);
        }
        else {
            // The cast to int truncates, so 6.9 s remaining shows as 6s.
            timeduce.text = string.Format("{0}s",(int)seetime);
            all.gameObject.SetActive(true);
            // TimeOut.Pause is called on every step while the panel is visible, so anything that
            // resumes time elsewhere is overridden on the next step.
            TimeOut.Pause();
            if(seetime <= 0) {
                    Continius();
            }
            else {
                seetime -= Global.Stemptime;
            }
        }

        if (hide) {
            left.gameObject.SetActive(false);
            right.gameObject.SetActive(false);
            return;
        }else {
            left.gameObject.SetActive(true);
            right.gameObject.SetActive(true);
        }

        // The speaker gets full brightness at 0.6 alpha and the other portrait is dimmed. With
        // neither flag set, the colours stay as they were.
        if (LeftSay) {
            left.color = new Color(1, 1, 1, 0.6f);
            right.color = new Color(0.2f,0.2f,0.2f, 0.4f);
        }
        else if (RightSay) {
            left.color = new Color(0.2f, 0.2f, 0.2f, 0.4f);
            right.color = new Color(1, 1, 1, 0.6f);
        }
    }

    public void Say(string things,Taget taget,Sprite player_enemy) {
        seetime = 7f;
        See = true;
        switch (taget) {
            case Taget.leftSays:
                LeftSay = true;
                RightSay = false;
                hide = false;
                left.sprite = player_enemy;
                break;
            case Taget.rightSays:
                LeftSay = false;
                RightSay = true;
                hide = false;
                right.sprite = player_enemy;
                break;
            // nobodySays leaves LeftSay and RightSay untouched, but hide makes FixedUpdate return
            // before colouring. The checks below then set both sprites to nosprite.
            case Taget.nobodySays:
                left.sprite = null;
                right.sprite = null;
                hide = true;
                break;
        }
        text.text = things;

        // A side not set by this call keeps its previous sprite; only a null sprite falls back to
        // nosprite.
        if (right.sprite == null) {
            right.sprite = nosprite;
        }
        if (left.sprite == null) {
            left.sprite = nosprite;
        }
    }
    public void Continius() {
        // Outside 游戏中 the call does nothing, so the panel and the paused TimeOut stay as they are.
        if (gameing_button_menager.nowtaget != gameing_button_menager.Taget.游戏中) {
            return;
        }
        seetime = 0;
        See = false;
        TimeOut.Continue();
    }
    public void Talk_from(GameObject playerorenemy,string things,float times) {
        GameObject obj = Instantiate(talkcloudeobj);
        Talkcloude target = obj.GetComponent<Talkcloude>();
        target.Init(times,things,playerorenemy);
    }
}
