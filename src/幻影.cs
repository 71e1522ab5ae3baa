/*
 * Fades an afterimage sprite. Init sets the sprite and resets its alpha to OldA, which lets a
 * pooled copy be reused. FixedUpdate moves the object under GlobalTool.EffectList, lowers its
 * alpha by duce each step and returns it to the Things pool at zero. With the defaults, 0.7 / 0.02
 * gives 35 steps.
 */
using UnityEngine;

public class 幻影 : MonoBehaviour
{
    public float duce = 0.02f;
    public float OldA = 0.7f;
    public void Init(Sprite sprite)
    {
        GetComponent<SpriteRenderer>().sprite = sprite;
        GetComponent<SpriteRenderer>().color =
            new Color(
            GetComponent<SpriteRenderer>().color.r,
            GetComponent<SpriteRenderer>().color.g,
            GetComponent<SpriteRenderer>().color.b,
            OldA);
    }
    private void FixedUpdate()
    {
        if (this.transform.parent != GlobalTool.EffectList)
        {
            this.transform.SetParent(GlobalTool.EffectList);
        }
        if (GetComponent<SpriteRenderer>() != null)
        {
            GetComponent<SpriteRenderer>().color =
                new Color(
                GetComponent<SpriteRenderer>().color.r,
                GetComponent<SpriteRenderer>().color.g,
                GetComponent<SpriteRenderer>().color.b,
                GetComponent<SpriteRenderer>().color.a - duce);

            if (GetComponent<SpriteRenderer>().color.a <= 0)
            {
                Things.Save(this.gameObject);
            }
        }
    }
}
