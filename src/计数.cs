/*
 * Shows a count as a row of child objects. Show(n) turns on the first n entries of infor and turns
 * off the rest, so n 2 with 5 entries shows two. ShowText writes a string to text. When set is
 * ticked, OnValidate fills infor from the transform's children in order.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class 计数 : MonoBehaviour
{
    public GameObject[] infor;
    public Text text;
    public bool set;

    public void OnValidate()
    {
        if (!set) return;
        infor = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            infor[i] = transform.GetChild(i).gameObject;
        }
    }
    public void Show(int nums)
    {
        for (int i = 0; i < infor.Length; i++)
        {
            if (nums > i)
            {
                infor[i].SetActive(true);
            }
            else
            {
                infor[i].SetActive(false);
            }
        }
    }    
    public void ShowText(string txt)
    {
        text.text = txt;
    }

}
