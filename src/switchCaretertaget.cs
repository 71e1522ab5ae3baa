/*
 * Highlights one button of a group: changetaget records the chosen index, and Update colours that
 * button green at half alpha and the others faint white.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchCaretertaget : MonoBehaviour
{
    public int tages;
    public Button[] taget;
    public void changetaget(int tage) {
        tages = tage;
    }
    void Start()
    {
        tages = 0;
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < taget.Length; i++) {
            if (tages == i) {
                taget[i].image.color = new Color(0,1,0,0.5f);
            }
            else {
                taget[i].image.color = new Color(1, 1, 1, 0.21f);
            }
        }
    }
}
