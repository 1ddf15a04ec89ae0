using UnityEngine;

public class piipiip : MonoBehaviour
{
    AudioSource piip;
    // Start is called before the first frame update
    void Start()
    {
        piip = GetComponent<AudioSource>();
        // Plays once, when the object first starts; Update adds nothing.
        piip.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
