/*
 * Holds a bullet's Dm in 暂停 for part of its life and otherwise restores the 类型 of its Base prefab.
 * While this component is attached, it overrides any other change to 类型.
 */
using UnityEngine;
public class Dm_pause : MonoBehaviour
{
    public float activeIn = -1;
    public float PauseBeginTime;
    public float Pausetime;
    public void FixedUpdate()
    {
        // When activeIn is set, the bullet stays paused until ThisTime reaches activeIn, then
        // resumes and this component removes itself.
        if (activeIn != -1)
        {
            if (activeIn > GetComponent<Dm>().ThisTime)
            {
                GetComponent<Dm>().类型 = Dm.Tage.暂停;
            }
            else
            {
                GetComponent<Dm>().类型 = GetComponent<Dm>().Base.GetComponent<Dm>().类型;
                Destroy(this);
            }
        }
        else
        {
            // The pause window is open at both ends. With PauseBeginTime 1 and Pausetime 0.5, the
            // bullet is paused only while ThisTime is strictly between 1 and 1.5.
            if (GetComponent<Dm>().ThisTime > PauseBeginTime &&
                GetComponent<Dm>().ThisTime < PauseBeginTime + Pausetime)
            {
                GetComponent<Dm>().类型 = Dm.Tage.暂停;
            }
            else
            {
                GetComponent<Dm>().类型 = GetComponent<Dm>().Base.GetComponent<Dm>().类型;
            }
        }

    }
}
