/*
 * Each frame, syncs six objects with the Global.Stage lock flags. The two groups use opposite
 * logic: Hard and Lunatic are shown when their flag's Item is true, while Ph, Sp, Fn and Lw are
 * hidden when theirs is.
 */
using UnityEngine;
using UnityEngine.UI;
public class Stage_Lock : MonoBehaviour
{
    public GameObject Hard, Lunatic, Ph, Sp, Fn, Lw;
    void Update()
    {
        if (Global.Stage.lock_Hard.Item)
        {
            Hard.SetActive(true);
        }
        else
        {
            Hard.SetActive(false);
        }
        if (Global.Stage.lock_Lunatic.Item)
        {
            Lunatic.SetActive(true);
        }
        else
        {
            Lunatic.SetActive(false);
        }
        // From here on, a true flag hides its object.
        if (Global.Stage.lock_Ph.Item)
        {
            Ph.SetActive(false);
        }
        else
        {
            Ph.SetActive(true);
        }
        if (Global.Stage.lock_Sp.Item)
        {
            Sp.SetActive(false);
        }
        else
        {
            Sp.SetActive(true);
        }
        if (Global.Stage.lock_Fn.Item)
        {
            Fn.SetActive(false);
        }
        else
        {
            Fn.SetActive(true);
        }
        if (Global.Stage.lock_Lw.Item)
        {
            Lw.SetActive(false);
        }
        else
        {
            Lw.SetActive(true);
        }
    }
}
