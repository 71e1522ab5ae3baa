/*
 * Hands shared references to the setting components when the scene starts. Each size component and
 * the position component get SetIt, the alpha component gets the SetImageOf array, and each drag
 * handle gets manager. Whatever these fields held before is overwritten once, at Start.
 */
using UnityEngine;


public class Auto_setting : MonoBehaviour
{
    public GameObject manager;
    public GameObject SetIt;
    public GameObject[] SetImageOf;
    public setting_size_X[] setting_Size_X;
    public Setting_a setting_A;
    public setting_size_Y[] setting_Size_Y;
    public setting_pos setting_Pos;

    public Drag_button_X[] drag_Button_Xes;
    public Drag_button_Y[] drag_Button_Ys;
    // Start is called before the first frame update
    void Start()
    {
        for (int count = 0; count < setting_Size_X.Length; count++)
        {
            setting_Size_X[count].SetIt = SetIt;
        }
        for (int count = 0; count < setting_Size_Y.Length; count++)
        {
            setting_Size_Y[count].SetIt = SetIt;
        }
        setting_A.SetIt = SetImageOf;
        setting_Pos.SetIt = SetIt;
        // Drag_button_X reads manager in its own Start to scale rad, so this value only counts
        // there if this Start runs first.
        for (int count = 0; count < drag_Button_Xes.Length; count++)
        {
            drag_Button_Xes[count].manager = manager;
        }
        for (int count = 0; count < drag_Button_Ys.Length; count++)
        {
            drag_Button_Ys[count].manager = manager;
        }
    }
}
