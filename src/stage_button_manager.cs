/*
 * Runs the stage select screen as a set of panels that slide in from the side. gotoyear and
 * gobackyear place the target panel 300 units to the right or left and set go. FixedUpdate then
 * moves both panels with a speed that ramps up, deactivates the old panel and makes the new one
 * current. Choosing a stage or difficulty records it in Global.Stage and opens the character
 * panel. StarteGames, ContiniuSaveStage and Back store a scene name, which FixedUpdate turns into
 * one transition and a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class stage_button_manager : MonoBehaviour {

    private LoadScence Loadscence = new LoadScence();

    public this_GlobalEffect PauseEffect;
    public this_GlobalEffect LoadImage;
    public this_动图 Load;
    public Image imageChange;

    public Sprite 加载中;
    public Sprite 异变发生中;

    private string NextScence;
    private bool isloaded;
    public bool contini;
    public GameObject First, now, diff, ex, ex遮挡, story,choseChareter;

    void Start() {
        First.transform.localPosition = new Vector3(0f,0f);
        now = First;
        now.SetActive(true);
        // Stage locks and saved progress are read first, because the lock flags below are adjusted
        // from them.
        Global.Stage.ReadStageLock();
        Global.Game.FixedReadStage();
        NextScence = null;
        PauseEffect.gameObject.SetActive(true);
        LoadImage.gameObject.SetActive(true);
        PauseEffect.Replay_End();
        imageChange.sprite = 加载中;
        LoadImage.Replay_End();
        // Lock_Ex and Lock_Story are cleared when lock_Hard and lock_Lw are off, and ex遮挡 is shown
        // exactly while lock_Hard is on.
        if (!Global.Stage.lock_Hard.Item) {
            Global.Stage.Lock_Ex.Item = false;
        }
        if (!Global.Stage.lock_Lw.Item) {
            Global.Stage.Lock_Story.Item = false;
        }
        if (Global.Stage.lock_Hard.Item) {
            ex遮挡.SetActive(true);
        }
        else {
            ex遮挡.SetActive(false);
        }
    }
    public float speeds = 10f;
    bool go;
    bool fan;
    GameObject next;

    public float speed;
    public float speedplus = 0.1f;
    public void gotoyear(GameObject ye) {
        if (ye == ex) {
            // Requests for locked panels are ignored, and so is any request made while a slide is
            // still running (next is not null).
            if (Global.Stage.lock_Hard.Item || Global.Stage.Lock_Ex.Item) {
                return;
            }
        }
        if(ye == diff && Global.Stage.Lock_diffcult.Item) {
            return;
        }
        if (ye == story && Global.Stage.Lock_Story.Item) {
            return;
        }
        if (next != null) {
            return;
        }
        go = true;
        next = ye;
        // Only x is set to 300; y and z are taken from the panel's world position.
        next.transform.localPosition = new Vector3(300, next.transform.position.y,next.transform.position.z);
        fan = false;

        next.SetActive(true);
    }
    public void FixedBack() {
            if (now == First) {
                Back();
            }
            else if (now == choseChareter) {
                // From character choice, the back target depends on the stage being started:
                // Diffcult returns to diff, Story_dfydt to story, the five other named stages to
                // ex, and any other value to First.
                switch(Global.Game.StageP) {
                    case Global.Stage.GameStage.Diffcult:
                        gobackyear(diff);
                        break;
                    case Global.Stage.GameStage.Extra:
                        gobackyear(ex);
                        break;
                    case Global.Stage.GameStage.Phantom:
                        gobackyear(ex);
                        break;
                    case Global.Stage.GameStage.Special:
                        gobackyear(ex);
                        break;
                    case Global.Stage.GameStage.Final:
                        gobackyear(ex);
                        break;
                    case Global.Stage.GameStage.LastWork:
                        gobackyear(ex);
                        break;
                    case Global.Stage.GameStage.Story_dfydt:
                        gobackyear(story);
                        break;
                    default:
                        gobackyear(First);
                        break;
                }
            }
            else {
                gobackyear(First);
            } 
    }

    public void gobackyear(GameObject ye) {
        if (next != null) {
            return;
        }
        go = true;
        next = ye;
        next.transform.localPosition = new Vector3(-300, next.transform.position.y, next.transform.position.z);
        fan = true;
        next.SetActive(true);
    }

    public void FixedUpdate() {
        if (go) {
            // speed grows by speedplus each step until it reaches speeds. It starts at 0 on the
            // first slide and is set to 15 after each slide, so with the default speeds of 10
            // later slides run at 15 without ramping.
            if (speed < speeds) {
                speed += speedplus;
            }
            if (now != next) {
                if (fan) {
                    now.transform.localPosition += new Vector3(speed, 0, 0);
                    // The incoming panel snaps to 0 instead of overshooting: starting at -300 with
                    // speed 15, it reaches 0 in 20 steps.
                    if (next.transform.localPosition.x + speed > 0) {
                        next.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    else {
                        next.transform.localPosition = new Vector3(next.transform.localPosition.x + speed, 0, 0);
                    }
                }
                else {
                    now.transform.localPosition += new Vector3(-speed, 0, 0);
                    if (next.transform.localPosition.x - speed < 0) {
                        next.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    else {
                        next.transform.localPosition = new Vector3(next.transform.localPosition.x - speed, 0, 0);
                    }
                }
            }
            // The switch happens once the new panel sits at 0 and the old one has moved away from
            // 0.
            if (next.transform.localPosition.x == 0 && now.transform.localPosition.x != 0) {
                now.SetActive(false);
                now = next;
                go = false;
                next = null;
                speed = 15f;
            }
        }

        // For Main, the loading image gets a smaller start size and the 加载中 sprite; for the game
        // scene, the loading animation is moved and 异变发生中 is shown.
        if (!isloaded && NextScence != null) {
            if (NextScence == "Main") {
                PauseEffect.Replay_Star();
                imageChange.sprite = 加载中;
                LoadImage.Star_oldwidandhei[1] = new Vector2(300f, 80f);
                LoadImage.Star_oldpos[1] = new Vector2(-21.5f, 0);
                LoadImage.Replay_Star();
            } else {
                PauseEffect.Replay_Star();
                Load.gameObject.transform.localPosition = new Vector3(-360f, 4.5f, 00f);
                imageChange.sprite = 异变发生中;
                LoadImage.Replay_Star();
            }
            isloaded = true;
        }

        if (isloaded && PauseEffect.Stared) {
            Loadscence.Load(NextScence);

        }
        if (LoadImage.Work) {
            Load.begin = true;
        }
        else {
            Load.begin = false;
        }
    }
    public void ContiniuSaveStage() {
        if(NextScence != null) {
            return;
        }
        // Continuing needs a saved stage; if FixedReadStage returns false, the screen stays as it
        // is.
        if (!Global.Game.FixedReadStage()) {
            return;
        }
        Global.Stage.Begin = true;
        contini = true;
        NextScence = "Game";
    }
    public void Back() {
        if (NextScence != null) {
            return;
        }
        NextScence = "Main";
    }
    public void BeginChooesCareter() {
            gotoyear(choseChareter);
    }
    public void StarStageBegin(int s) {
        // On the diff panel, s is a difficulty and the stage is Diffcult; on any other panel, s is
        // a stage played on Lunatic. Example: s = 2 on diff starts Diffcult at difficulty
        // (Diffcult)2.
        Global.Stage.Diffcult targetdif = Global.Stage.Diffcult.Lunatic;
        if (now == diff) {
            targetdif = (Global.Stage.Diffcult)s;
        }
        Global.Stage.GameStage targetstage = Global.Stage.GameStage.Diffcult;
        if (now != diff) {
            targetstage = (Global.Stage.GameStage)s;
        }
        // A locked combination is rejected before anything is recorded.
        if (Global.Stage.Lock_(targetstage,targetdif)) {
            return;
        }
        Global.Stage.StageBegin(targetstage,targetdif);
        BeginChooesCareter();
    }
    public void StarteGames(ChooseCareter choose) {
        // Only the first scene request counts, so a second tap cannot pick another character.
        if (NextScence != null) {
            return;
        }
        NextScence = "Game";
        Global.Game.ReCareter(choose.choosecareter,choose.tage);
        Global.Stage.Begin = true;
    }
}
