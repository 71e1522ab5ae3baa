/*
 * Fades a list of objects by the value of a drag handle on the same object. On every frame the
 * value is nonzero, each target's Image, SpriteRenderer, Text, TextMeshPro and TextMeshProUGUI
 * colour keeps its RGB and gets value/100 added to alpha. The change adds up frame after frame, so
 * holding the handle off centre keeps fading or brightening.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class Setting_a : MonoBehaviour
{
    public GameObject[] SetIt;

    // Update is called once per frame
    public void Update()
    {
        float value = 0;
        if (GetComponent<Drag_button_X>() != null)
        {
            value = GetComponent<Drag_button_X>().Return();
        }
        // When both handle types are present, the vertical one wins because it is read last.
        if (GetComponent<Drag_button_Y>() != null)
        {
            value = GetComponent<Drag_button_Y>().Return();
        }
        // For example, a value of 0.5 adds 0.005 alpha per frame, about 0.3 per second at 60
        // frames.
        if (value != 0)
        {
            for (int count = 0; count < SetIt.Length; count++)
            {
                // A target may carry several of these components, and each one found is changed on
                // its own.
                if (SetIt[count].GetComponent<Image>() != null)
                {
                    // Alpha is not clamped here, so repeated steps can carry the stored value
                    // below 0 or above 1.
                    SetIt[count].GetComponent<Image>().color = new Color(SetIt[count].GetComponent<Image>().color.r, SetIt[count].GetComponent<Image>().color.g, SetIt[count].GetComponent<Image>().color.b, SetIt[count].GetComponent<Image>().color.a + value / 100);
                }
                if (SetIt[count].GetComponent<SpriteRenderer>() != null)
                {
                    SetIt[count].GetComponent<SpriteRenderer>().color = new Color(SetIt[count].GetComponent<SpriteRenderer>().color.r, SetIt[count].GetComponent<SpriteRenderer>().color.g, SetIt[count].GetComponent<SpriteRenderer>().color.b, SetIt[count].GetComponent<SpriteRenderer>().color.a + value / 100);
                }
                if (SetIt[count].GetComponent<Text>() != null)
                {
                    SetIt[count].GetComponent<Text>().color = new Color(SetIt[count].GetComponent<Text>().color.r, SetIt[count].GetComponent<Text>().color.g, SetIt[count].GetComponent<Text>().color.b, SetIt[count].GetComponent<Text>().color.a + value / 100);
                }
                if (SetIt[count].GetComponent<TextMeshPro>() != null)
                {
                    SetIt[count].GetComponent<TextMeshPro>().color = new Color(SetIt[count].GetComponent<TextMeshPro>().color.r, SetIt[count].GetComponent<TextMeshPro>().color.g, SetIt[count].GetComponent<TextMeshPro>().color.b, SetIt[count].GetComponent<TextMeshPro>().color.a + value / 100);
                }
                if (SetIt[count].GetComponent<TextMeshProUGUI>() != null)
                {
                    SetIt[count].GetComponent<TextMeshProUGUI>().color = new Color(SetIt[count].GetComponent<TextMeshProUGUI>().color.r, SetIt[count].GetComponent<TextMeshProUGUI>().color.g, SetIt[count].GetComponent<TextMeshProUGUI>().color.b, SetIt[count].GetComponent<TextMeshProUGUI>().color.a + value / 100);
                }
            }
        }
    }
}
