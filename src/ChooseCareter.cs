/*
 * Cycles through the character panels in c, sliding the incoming panel in from the right or the
 * left while the current one slides out the same way. toNextCareter and toLastCareter start a move
 * and use end to block new requests until it finishes. FixedUpdate moves both panels each physics
 * step, speeding up toward speeds, and swaps next into now once next reaches the centre.
 * choosecareter follows the chosen index, and tage copies the tages of the panel in view on every
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCareter : MonoBehaviour
{
    public GameObject now;
    public Global.Game.Careter choosecareter;
    public int nums;
    public GameObject[] c;
    public int alls = 3;
    public float speeds, speed, speedplus;
    public GameObject next;
    public bool zf;// 左边 
    public bool end=true;
    public float Yset;
    public int tage;

    private void Start()
    {
        nums = 0;
        choosecareter = (Global.Game.Careter)(nums % alls);
        next = null;

        // Start shows panel 0 centred at height Yset, matching choosecareter 0.
        now = c[nums % alls];
        now.SetActive(true);
        now.transform.localPosition = new Vector3(0, Yset, 0);
    }

    public void toNextCareter()
    {
        if (!end) return;
        nums++;
        choosecareter = (Global.Game.Careter)(nums % alls);
        zf = true;
        next = c[nums % alls];
        next.SetActive(true);
        // The incoming panel starts 229 units right of centre; FixedUpdate moves it left until it
        // reaches x 0.
        next.transform.localPosition = new Vector3(229, Yset, 0);
        end = false;
    }    
    public void toLastCareter()
    {
        if (!end) return;
        // Adding c.Length - 1 instead of subtracting 1 keeps nums non-negative, so the modulo
        // never gives a negative index; with alls and c.Length both 3, nums 0 becomes 2.
        nums+=c.Length-1;
        choosecareter = (Global.Game.Careter)(nums % alls);
        zf = false;
        next = c[nums % alls];
        next.SetActive(true);
        next.transform.localPosition = new Vector3(-229, Yset, 0);
        end = false;
    }

    private void FixedUpdate()
    {
        if (next != null && now != next)
        {
            if (speed < speeds)
                speed += speedplus;
            if (zf)
            {
                // Clamping to exactly 0 puts next on the centre point, which the exact equality
                // test below needs; x 5 with speed 10 becomes 0, not -5.
                if (next.transform.localPosition.x - speed < 0)
                    next.transform.localPosition = new Vector3(0, Yset, 0);
                else
                    next.transform.localPosition -= new Vector3(speed, 0, 0);
                now.transform.localPosition -= new Vector3(speed, 0, 0);
            }
            else
            {
                if (next.transform.localPosition.x + speed > 0)
                    next.transform.localPosition = new Vector3(0, Yset, 0);
                else
                    next.transform.localPosition += new Vector3(speed, 0, 0);
                now.transform.localPosition += new Vector3(speed, 0, 0);
            }
            if (next.transform.localPosition == new Vector3(0, Yset, 0) && now.transform.localPosition != new Vector3(0, Yset, 0))
            {
                now.SetActive(false);
                now = next;
                next = null;
                end = true;
                // Resetting speed to 10 makes the next move start slow instead of at the speed
                // this move reached.
                speed = 10;
            }
        }
        // This runs on every step, even with no move under way, so the panel in now must have a
        // switchCaretertaget component.
        tage = now.GetComponent<switchCaretertaget>().tages;
    }
}
