using UnityEngine;

/// <summary>
/// Returns the bullet to the pool after Time seconds.
/// </summary>
public class Dm_destery : MonoBehaviour
{
    public float Time = 2;
    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Dm>().ThisTime > Time)
        {
            GetComponent<Dm>().Destery();
        }
    }
}
