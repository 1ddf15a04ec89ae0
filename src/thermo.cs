using UnityEngine;

public class thermo : MonoBehaviour
{
    public bool CanUse;
    public AudioSource piip;
    public float timer;
    public float targetTime;
    public piipiip juu;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // With targetTime 5, beeping and use start after 5 seconds of enabled time.
        if(timer >= targetTime){
            Debug.Log("BEEB! BEEB! BEEB!");
            piip.enabled = true;
            CanUse = true;
        }
        else{
            piip.enabled = false;
            // CanUse stays true only while the timer is at or past targetTime.
            CanUse = false;
        }
    }
}
