using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Animates a Text in timed steps: font size, line spacing, scale, color and position each change
/// by a set amount per step, but only while that property is still inside its Max and Min band.
/// After EndTimes, the end_ settings replace the working ones once. The object is destroyed when
/// the text's alpha reaches zero. Size, scale and color steps are fractions of the starting values
/// captured in Start, while position steps are absolute amounts, scaled by the canvas factors and
/// bounded relative to oldPos.
/// </summary>
public class this_TextEffect : MonoBehaviour
{
    public float UpdateTimes_S;
    public int size;
    public Vector2 scal;
    public float y间距;
    public Color color;
    public Vector2 pos;
    private int oldSize;
    private Vector2 oldScal;
    private float oldy间距;
    private Color oldColor;
    private Vector2 oldPos;
    public float thisTime;
    public Text text;
    public float EndTimes;
    public byte[] begin;
    public float sizeDuec_P;
    public float sizeMax;
    public float sizeMin;
    public float y间距duce_F;
    public float y间距Max;
    public float y间距Min;
    public Vector2 scalDuce_P;
    public Vector2 scalMax;
    public Vector2 scalMin;
    public Vector4 colorDuce_P;
    public Color colorMax;
    public Color colorMin;
    public Vector2 posDuce_F;
    public Vector2 posMax;
    public Vector2 posMin;
    public byte[] end;
    public float end_sizeDuec_P;
    public float end_sizeMax;
    public float end_sizeMin;
    public float end_y间距duce_F;
    public float end_y间距Max;
    public float end_y间距Min;
    public Vector2 end_scalDuce_P;
    public Vector2 end_scalMax;
    public Vector2 end_scalMin;
    public Vector4 end_colorDuce_P;
    public Color end_colorMax;
    public Color end_colorMin;
    public Vector2 end_posDuce_F;
    public Vector2 end_posMax;
    public Vector2 end_posMin;
    public byte[] get;
    bool change = true;
    private float time;
    // Start is called before the first frame update
    public void Start()
    {
        transform.localScale *= Global.BexX_Y;
        oldSize = text.fontSize;
        oldy间距 = text.lineSpacing;
        oldScal = text.gameObject.transform.localScale;
        // The base color is white, so each color step equals its colorDuce_P component, for
        // example 0.05 per step on alpha.
        oldColor = new Color(1, 1, 1, 1);
        oldPos = text.gameObject.transform.position;
    }
    void FixedUpdate()
    {
        // Runs one step every UpdateTimes_S seconds; in between the countdown ticks down, and the
        // effect's age too while the game runs.
        if (TimeOut.run && time <= 0)
        {
            time = UpdateTimes_S;
            thisTime += Global.Stemptime;
            size = text.fontSize;
            y间距 = text.lineSpacing;
            scal = text.gameObject.transform.localScale;
            color = text.color;
            pos = text.gameObject.transform.position;
            // oldPos is captured again at the switch, so end_posMax and end_posMin bound the
            // movement from where the text is at that moment.
            if (change && thisTime > EndTimes)
            {
                change = false;
                sizeDuec_P = end_sizeDuec_P;
                sizeMax = end_sizeMax;
                sizeMin = end_sizeMin;
                y间距duce_F = end_y间距duce_F;
                y间距Max = end_y间距Max;
                y间距Min = end_y间距Min;
                scalDuce_P = end_scalDuce_P;
                scalMax = end_scalMax;
                scalMin = end_scalMin;
                colorDuce_P = end_colorDuce_P;
                colorMax = end_colorMax;
                colorMin = end_colorMin;
                posDuce_F = end_posDuce_F;
                posMax = end_posMax;
                posMin = end_posMin;
                oldPos = text.gameObject.transform.position;
            }
            // The step is oldSize times sizeDuec_P, truncated to an integer. If that truncates to
            // zero, a step of 1 in the sign of sizeDuec_P is used, so a 30 pt font with a rate of
            // 0.02 still grows by 1 rather than 0.
            text.fontSize +=
                Is.In(sizeMax, text.fontSize, sizeMin) ?
                (int)(oldSize * sizeDuec_P) == 0 ?
                sizeDuec_P > 0 ? 1 :
                sizeDuec_P < 0 ? -1 :
                0 :
                (int)(oldSize * sizeDuec_P)
                : 0;
            text.lineSpacing +=
                Is.In(y间距Max, text.lineSpacing, y间距Min) ?
                y间距duce_F
                : 0;
            text.gameObject.transform.localScale +=
                new Vector3(Is.In(scalMax.x, text.gameObject.transform.localScale.x, scalMin.x)?
                oldScal.x * scalDuce_P.x:0,
                Is.In(scalMax.y, text.gameObject.transform.localScale.y, scalMin.y)?
                oldScal.y * scalDuce_P.y:0);
            text.color +=
                new Color(Is.In(colorMax.r, text.color.r, colorMin.r) ?
                oldColor.r * colorDuce_P.x : 0,
                Is.In(colorMax.g, text.color.g, colorMin.g) ?
                oldColor.g * colorDuce_P.y : 0,
                Is.In(colorMax.b, text.color.b, colorMin.b) ?
                oldColor.b * colorDuce_P.z : 0,
                Is.In(colorMax.a, text.color.a, colorMin.a) ?
                oldColor.a * colorDuce_P.w : 0);
            text.gameObject.transform.position +=
                new Vector3(
                Is.In(posMax.x + oldPos.x, text.gameObject.transform.position.x, posMin.x + oldPos.x) ?
                posDuce_F.x * auto_size.ConstBexX : 0,
                Is.In(posMax.y + oldPos.y, text.gameObject.transform.position.y, posMin.y + oldPos.y) ?
                posDuce_F.y * auto_size.ConstBexY : 0);
        }
        else
        {
            time -= Global.Stemptime;
            if (TimeOut.run) thisTime += Global.Stemptime;
        }
        // This check runs every fixed step, so a fade-out on alpha ends the effect.
        if (text.color.a <= 0)
        {
            Destroy(gameObject);
        }
    }
}
