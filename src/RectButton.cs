/*
 * Turns a UI or sprite object into a touch button that fires the Do callback when a finger that
 * began on it lifts inside its bounds. Each fixed step sizes the hit area, and until a touch is
 * held it asks IsTouch.ofBegin for a new one. It then follows that finger by its id, tints the
 * object while the finger stays down, and on release restores the colour and tests the last
 * position with Is.At. Awake must cache rect before FixedUpdate runs.
 */
using TMPro;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;

public class RectButton : MonoBehaviour
{
    public delegate void rvoid();
    /// <summary>
    /// Callback run on a release inside the button; it may stay unset, as the call is
    /// null-conditional.
    /// </summary>
    public rvoid Do;
    public Color newcolor = new Color(0, 1, 0, 1);
    public int lastid = -1;
    public RectTransform rect;
    public bool is_ButtonTouched;
    public float x;
    public float y;
    public Color oldcolor;
    public Vector3 lastpos;
    public bool lastsave;
    public void Awake()
    {
        rect = this.GetComponent<RectTransform>();
    }
    void Start()
    {
        if(this.GetComponent<Image>() != null)
        {
            oldcolor = this.GetComponent<Image>().color;
        }
        // When both an Image and a SpriteRenderer exist, this later read decides oldcolor.
        if (this.GetComponent<SpriteRenderer>() != null)
        {
            oldcolor = this.GetComponent<SpriteRenderer>().color;

        }
    }
    void FixedUpdate()
    {
            // Half-extents of the hit area; a width of 100, ConstBexX of 1 and parent scale x of 2
            // give x = 100.
            x = rect.rect.width/2 * auto_size.ConstBexX * transform.parent.localScale.x;
            y = rect.rect.height/2 * auto_size.ConstBexY * transform.parent.localScale.y;
            if (is_ButtonTouched == false)
            {
                Touch pri = IsTouch.ofBegin(x, y, this.gameObject.transform.position);
                if (pri.position != new Vector2(0, 0))
                {
                    lastid = pri.fingerId;
                    is_ButtonTouched = true;
                }
            }
            else
            {
                // Cleared each step so it stays false once the tracked finger is no longer among
                // the touches.
                lastsave = false;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.touches[i].fingerId == lastid)
                    {
                        lastpos = Input.touches[i].position;
                        lastsave = true;
                    }
                }
                if (lastsave)
                {
                    
                    if(this.GetComponent<Image>() != null)
                    {
                        // Only the RGB of newcolor is used; the original alpha is kept.
                        this.GetComponent<Image>().color = new Color(newcolor.r,newcolor.g,newcolor.b,oldcolor.a);
                    }
                    if (this.GetComponent<SpriteRenderer>() != null)
                    {
                        this.GetComponent<SpriteRenderer>().color =new Color(newcolor.r, newcolor.g, newcolor.b, oldcolor.a);
                    }
                }
                else
                {
                    is_ButtonTouched = false;
                    if (this.GetComponent<Image>() != null)
                    {
                        this.GetComponent<Image>().color = oldcolor;
                    }
                    if (this.GetComponent<SpriteRenderer>() != null)
                    {
                        this.GetComponent<SpriteRenderer>().color = oldcolor;
                    }
                    // Uses the position from the last step the finger was seen, with full height
                    // and width passed in that order.
                    if (Is.At(lastpos, y*2, x*2, this.gameObject.transform.position))
                    {
                        Do?.Invoke();
                    }
                }
            }
    }
}
