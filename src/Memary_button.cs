/*
 * Holds a flag that Turn passes by ref to Bool.Turn; show_Bool mirrors it each fixed step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Memary_button : MonoBehaviour
{
    public bool Is_Button_On, show_Bool;
    public void Turn()
    {
        Bool.Turn(ref Is_Button_On);
    }
    void FixedUpdate()
    {
        show_Bool = Is_Button_On;
    }
}
