/*
 * Tracks a breath value driven by the Space key each frame. While Space is held and breath is
 * below 100 it rises and the inhale clip plays. Otherwise it falls while above 0 and the exhale
 * clip plays.
 */
using UnityEngine;

public class breathing : MonoBehaviour
{
    public float breath;
    public AudioSource breathSource;
    public AudioClip inhale;
    public AudioClip exhale;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Space)){
            if(breath < 100){
                    breath = breath + 3 + Time.deltaTime;
                // Restarts only when the clip changed or finished, so a clip already playing is
                // not cut off every frame.
                if(breathSource.clip != inhale || !breathSource.isPlaying){
                    breathSource.clip = inhale;
                    breathSource.Play();
                }
            }
        }

        else if(breath > 0){
                    breath = breath - (3 - Time.deltaTime);

            if(breathSource.clip != exhale || !breathSource.isPlaying){
                breathSource.clip = exhale;
                breathSource.Play();
            }
        }
    }
}
