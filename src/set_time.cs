/*
 * Each frame rounds TimeOut.Time to a whole number, ties to even so 2.5 gives 2, and hands "Time:"
 * plus it to this_Text.
 */
using UnityEngine;

public class set_time : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        string time = string.Format("{0}", System.Math.Round(TimeOut.Time, 0));
        string text = ("Time:" + "<color=#000000>" + time + "</color>");
        GetComponent<this_Text>().strings = text;
    }
}
