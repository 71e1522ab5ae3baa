/*
 * Keeps an AudioSource in step with TimeOut.run: it pauses the source when run is false and starts
 * it when run is true.
 */
using UnityEngine;

public class Switch_begin : MonoBehaviour
{
    public AudioSource source;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!TimeOut.run && source.isPlaying)
        {
            source.Pause();
        }else if(TimeOut.run&&!source.isPlaying)
        {
            source.Play();
        }

        }
}
