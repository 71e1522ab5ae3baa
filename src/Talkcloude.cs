/*
 * A speech bubble that sits on a base object, follows it in LateUpdate, and destroys itself once
 * its lifetime runs out. Both the countdown and the following stop while TimeOut.run is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Talkcloude : MonoBehaviour
{
    public GameObject basegameobject;
    public float thisLasttime;
    public Text text;
    public Vector3 oldscals;
    public GameObject 对话;
    public void Init(float time,string texts,GameObject bases) {
        gameObject.transform.SetParent(GameRange.obj.transform);
        text.text = texts;
        thisLasttime = time;
        star = true;
        basegameobject = bases;
        this.transform.position = bases.transform.position;

        gameObject.transform.localScale = oldscals;
        // Bubble width is 1.1 plus 0.2 per character for texts longer than 3 characters: 5
        // characters give 2.1, and 3 characters give 1.1.
        对话.transform.localScale = new Vector3(1.1f+0.2f*(texts.Length>3?texts.Length:0), 对话.transform.localScale.y, 对话.transform.localScale.z);
    }
    public bool star;
    public void Update() {
        if (!star) {
            return;
        }
        if (!TimeOut.run) {
            return;
        }
        if (thisLasttime > 0) {
            thisLasttime -= Global.Updatetime;
        }else {
            Destroy(this.gameObject);
        }
    }
    public void LateUpdate() {
        if (!star) {
            return;
        }
        if (!TimeOut.run) {
            return;
        }
        if(basegameobject != null) {
            // Once the base object is destroyed, Unity's null check fails and the bubble stays
            // where it last was.
            transform.position = basegameobject.transform.position;
        }
    }
}
