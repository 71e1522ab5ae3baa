using UnityEngine;

public class Shoot : MonoBehaviour
{
    public GameObject Player;
    bool on;
    void Update()
    {
        // Copies the on-screen button state to the player every frame.
        on = GetComponent<Memary_button>().Is_Button_On;
        Player.GetComponent<Selfshoot>().IsDownShotting = on;
    }
}
