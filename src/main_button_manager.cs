using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the main menu: blinks first-run hints, slides the menu buttons left or right, shrinks the
/// title text, and runs the fade-out before loading the chosen scene.
/// </summary>
public class main_button_manager : MonoBehaviour {
    private LoadScence loadScence = new LoadScence();
    public Canvas canvas;

    public GameObject 调试;
    public this_Text 调试text;

    public Button[] Firstbutton;
    public Button[] FirstSetting;

    private Bool helpb = new Bool();

    public Text[] text;
    public TextButton star;
    public TextButton setting;
    public TextButton help;
    public TextButton quite;

    public GameObject[] 按钮;

    public float[] WidthEnd_o;
    public float[] Duce;

    public this_GlobalEffect PauseEffect;
    public this_GlobalEffect LoadImage;
    public this_动图 Load;

    public Sprite 加载中;
    public Sprite 异变发生中;
    public Image imagechange;
    public void Start() {

        PauseEffect.gameObject.SetActive(true);
        LoadImage.gameObject.SetActive(true);
        right = true;
        PauseEffect.Replay_End();
        LoadImage.Replay_End();

        for (int i = 0; i < text.Length; i++) {
            text[i].fontSize = 65;
        }

        beginTime = Time.time;

        // A z of 99999 keeps the debug panel out of view until Help toggles it to -999.
        调试.transform.position = new Vector3(调试.transform.position.x, 调试.transform.position.y, 99999f);
        // Note the resolution line prints height before width; the scale factors compare against a
        // 720x1280 reference, e.g. a 1080-wide canvas gives.
        调试text.strings = string.Format("分辨率:{0}x{1} \n", canvas.pixelRect.height, canvas.pixelRect.width)
                         + string.Format("大小倍数:X-{0}Y-{1}\n", System.Math.Round(canvas.pixelRect.width / 720f, 3),
                                                                 System.Math.Round(canvas.pixelRect.height / 1280f, 3))
                         + "版本" + Application.version + "package:" + Application.productName + " ";
    }

    private string NextScence;
    private bool isload;

    private float fontDuce;

    public bool left, right;
    private float beginTime;

    public float thistimes;

    public void FixedUpdate() {
        thistimes = Time.time - beginTime;
        // Until the first game has been played, the first-run buttons blink blue and white, each
        // colour for half a second.
        if (!gameing_button_menager.isFirstPlay) {
            if ((thistimes % 1f) > 0.5) {
                for (int i = 0; i < Firstbutton.Length; i++) {
                    Firstbutton[i].image.color = Color.blue;
                }
            }
            else {
                for (int i = 0; i < Firstbutton.Length; i++) {
                    Firstbutton[i].image.color = Color.white;
                }
            }
        }
        if (!setting_manager.IsInit) {
            if ((thistimes % 1f) > 0.5) {
                for (int i = 0; i < FirstSetting.Length; i++) {
                    FirstSetting[i].image.color = Color.blue;
                }
            }
            else {
                for (int i = 0; i < FirstSetting.Length; i++) {
                    FirstSetting[i].image.color = Color.white;
                }
            }
        }
        // Fires on the one fixed step that starts each 10 s; thistimes is recomputed on the next
        // tick anyway.
        if(thistimes>=1f && (thistimes%10f) < Global.Stemptime) {
            if(UnityEngine.Random.Range(0, 100) > 50) {
                left = true;
                right = false;
            }
            else {
                right = true;
                left = false;
            }
            thistimes++;
        }

        // Shrinks the font from 65 toward about 35 in steps of 0.5 * Global.Fix, stopping once
        // fontDuce passes 29.
        if(fontDuce <= 29f) {
            fontDuce += 0.5f * Global.Fix;
            for (int i = 0; i < text.Length; i++) {
                text[i].fontSize =(int)(65 - fontDuce);
            }
        }
        if (right) {
            for(int i = 0; i < 按钮.Length; i++) {
                // A button moves right only while its right edge, half the rect width scaled by
                // ConstBexX, is still short of its WidthEnd_o fraction of the range width.
                if(按钮[i].transform.position.x
                    + (按钮[i].GetComponent<RectTransform>().rect.width/2)*auto_size.ConstBexX
                    < WidthEnd_o[i]*Range.maxX_minX+Range.Xmin) {
                    按钮[i].transform.position += new Vector3(Duce[i] * auto_size.ConstBexX* Global.Fix,0f,0f);
                }
            }
        }
        if (left) {
            for (int i = 0; i < 按钮.Length; i++) {
                // Mirror of the right-hand limit, measured from Range.Xmax.
                if (按钮[i].transform.position.x 
                    -(按钮[i].GetComponent<RectTransform>().rect.width/2)* auto_size.ConstBexX
                    > Range.Xmax- (WidthEnd_o[i] * Range.maxX_minX + Range.Xmin)) {
                    按钮[i].transform.position -= new Vector3(Duce[i] * auto_size.ConstBexX* Global.Fix, 0f, 0f);
                }
            }
        }

        // isload makes the fade start only once; the scene loads only after PauseEffect reports it
        // has finished starting.
        if (!isload && NextScence != null) {
            isload = true;
            if (NextScence == "Game") {
                PauseEffect.Replay_Star();
                // The game transition shifts the loader and widens the second loading image to fit
                // the other sprite.
                Load.gameObject.transform.localPosition += new Vector3(-180f, 00f, 00f);
                imagechange.sprite = 异变发生中;
                LoadImage.Star_oldwidandhei[1] = new Vector2(400f, 100f);
                LoadImage.Star_oldpos[1] = new Vector2(-121.5f, 0);
                LoadImage.Replay_Star();
            } else {
                PauseEffect.Replay_Star();
                LoadImage.Replay_Star();
            }
        }

        if (isload && PauseEffect.Stared) {
            loadScence.Load(NextScence);
        }
        if (LoadImage.Work) {
            Load.begin = true;
        }
        else {
            Load.begin = false;
        }
    }

    public void Startgame() {
        // A first run goes straight into help mode on Lunatic and writes the isFirstPlay key;
        // later runs open stage selection.
        if (!gameing_button_menager.isFirstPlay) {
            NextScence = "Game";
            Global.Stage.StageBegin(Global.Stage.GameStage.helpMode,Global.Stage.Diffcult.Lunatic);
            PlayerPrefs.SetString("isFirstPlay", "text");
        }
        else {
            NextScence = "Stage";
        }
    }
    public void Break() {
        NextScence = "Break";
    }
    public void Help() {
        helpb.Turn();
        if (helpb.On) {
            调试.transform.position = new Vector3(调试.transform.position.x
                                                , 调试.transform.position.y, -999f);
        }
        else {
            调试.transform.position = new Vector3(调试.transform.position.x, 调试.transform.position.y, 99999f);
        }
    }
    public void Setting() {
        NextScence = "Setting";
    }

    public void ClearGamePrefabs() {
        // Wipes every saved preference, settings and progress included.
        PlayerPrefs.DeleteAll();
    }
}
