/*
 * Each frame copies strings into text's Text, or into its TextMesh when it has no Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class this_Text : MonoBehaviour
{
    public GameObject text;
    public string strings;
    private void Update()
    {
        if (text.GetComponent<Text>() != null)
        {
            text.GetComponent<Text>().text = strings;
            // The Canvas check covers this object and its parents, not text; when none is found,
            // text is moved under GlobalTool.canvass.
            if (this.gameObject.GetComponentsInParent<Canvas>().Length == 0)
            {
                text.gameObject.transform.SetParent(GlobalTool.canvass.transform);
            }
        }else if (text.GetComponent<TextMesh>() != null)
        {
            text.GetComponent<TextMesh>().text = strings;
        }
        }
}
