/*
 * Shows Hp and Boob as counts of visible icons, and Power divided by 25 to one decimal (50 shows
 * "2.0") and Gread as text, all read from Self.This.
 */
using UnityEngine;

public class ShowSelfInfor : MonoBehaviour
{
    public 计数 hp, boob, power,gread;

    public void Display()
    {
        hp.Show(Self.This.GetComponent<Self>().self.Hp);
        boob.Show(Self.This.GetComponent<Self>().self.Boob);
        power.ShowText((Self.This.GetComponent<Self>().self.Power / 25).ToString("f1"));
        gread.ShowText(Self.This.GetComponent<Self>().self.Gread.ToString());
    }

}
