/*
 * Every frame paints each Text in buttons with newcolor, overriding colour changes made elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class hide_buttons : MonoBehaviour
{
    public Text[] buttons;
    public Color newcolor;
    void Update()
    {
        for(int count = 0; count < buttons.Length; count++)
        {
            buttons[count].color = newcolor;
        }
    }
}
