/*
 * Once the Enemy's ThisTime reaches whiletime, adds a Move_random. The null checks stop another
 * one from being added each frame, and skip adding it when a Move_while is present.
 */
using UnityEngine;

public class leave : MonoBehaviour
{
    public float whiletime = 15;
    public bool longtimes = false;

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Enemy>().ThisTime >= whiletime)
        {
            longtimes = true;
        }
        if (longtimes &&
                GetComponent<Move_while>() == null &&
                GetComponent<Move_random>() == null)
        {
            gameObject.AddComponent<Move_random>();
        }
    }
}
