/*
 * Fades a group of sprite renderers in or out on each physics step. Every renderer's alpha is
 * rewritten from the last renderer's alpha, moved by duce*Global.Fix toward 0 when Be透明 is set or
 * toward 1 otherwise. Back_move.On tracks whether that alpha was above zero.
 */
using UnityEngine;

public class Back : MonoBehaviour
{
    public float BackColorA;
    public Color BackColor;
    public bool Be透明;
    public SpriteRenderer[] back;
    public float duce = 0.01f;
    public int tage;
    public void Start()
    {
        // Int Random.Range excludes the upper bound, so tage falls between 0 and 998.
        tage = Random.Range(0, 999);
    }
    public void FixedUpdate()
    {
        BackColorA = back[back.Length - 1].color.a;
        BackColor = back[back.Length - 1].color;
        if (Be透明)
        {
            if (BackColorA != 0)
            {
                for (int i = 0; i < back.Length; i++)
                {
                    // All renderers take the last one's alpha, so they move in step. A value
                    // within 0.02 of the target snaps to it: with a step of 0.01, alpha 0.025
                    // becomes 0.015 and then snaps to 0, which stops further changes.
                    back[i].color = new Color(back[i].color.r, back[i].color.g, back[i].color.b, BackColorA - duce * Global.Fix);
                    if (back[i].color.a < 0 + 0.02f && back[i].color.a > 0 - 0.02f)
                    {
                        back[i].color = new Color(back[i].color.r, back[i].color.g, back[i].color.b, 0);
                    }
                }
            }
        }
        else
        {
            if (BackColorA != 1)
            {
                for (int i = 0; i < back.Length; i++)
                {
                    back[i].color = new Color(back[i].color.r, back[i].color.g, back[i].color.b, BackColorA + duce * Global.Fix);
                    if (back[i].color.a < 1 + 0.02f && back[i].color.a > 1 - 0.02f)
                    {
                        back[i].color = new Color(back[i].color.r, back[i].color.g, back[i].color.b, 1);
                    }
                }
            }
        }
        // This uses the alpha read before this step's change, so On lags one step behind the fade.
        if (BackColorA <= 0)
            gameObject.GetComponent<Back_move>().On = false;
        else
            gameObject.GetComponent<Back_move>().On = true;
    }
}
