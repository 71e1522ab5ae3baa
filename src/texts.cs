using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies things into the Text every frame.
/// </summary>
public class texts : MonoBehaviour
{
    public Text text;
    public string things;
    // Update is called once per frame
    void Update()
    {
        text.text = things;
    }
}
