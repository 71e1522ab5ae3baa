/*
 * Each frame mirrors the button's pressed state into the player's Selfshoot.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public GameObject Player;
    void Update()
    {
        Player.GetComponent<Selfshoot>().IsDownShotting = GetComponent<Memary_button>().Is_Button_On;
    }
}
