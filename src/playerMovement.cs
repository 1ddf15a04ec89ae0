/*
 * Drives the player each frame. A sphere check sets grounded, axis input moves the
 * CharacterController relative to its facing, and accumulated gravity is applied in a second Move.
 * Footsteps play with random volume and pitch. Holding Q while the thermo script reports CanUse
 * raises the thermometer and pauses that script, releasing Q lowers it, and Tab shows the map
 * while held.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{
    public CharacterController controller;
    public AudioSource footStep;

    public float speed;
    public float x, z;
    public float gravity = -9.81f;
    public float radius;

    Vector3 velocity;

    public Transform groundCheck;
    public LayerMask WhatIsGround;

    bool grounded;
    public Animator animThermo;
    public GameObject thermoObj;
    thermo thermoScript;

    public GameObject map;
    bool mapIsOn;

    public Animator camAnim;

    // Start is called before the first frame update
    void Start()
    {
        thermoScript = thermoObj.GetComponent<thermo>();
    }

    // Update is called once per frame
    void Update()
    {
        
        grounded = Physics.CheckSphere(groundCheck.position, radius, WhatIsGround);

        if(grounded && velocity.y<0){
            velocity.y = -2f;
        }

        // x and z still hold last frame's input here, and GetAxis smooths values, so a step
        // triggers only at full strength, exactly 1 or -1.
        if((x == 1 || z == 1) && footStep.isPlaying == false){
            footStep.volume = Random.Range(0.5f, 0.8f);
            footStep.pitch = Random.Range(0.8f, 1);
            footStep.Play();
        }

        if((x == -1 || z == -1) && footStep.isPlaying == false){
            footStep.volume = Random.Range(0.5f, 0.8f);
            footStep.pitch = Random.Range(0.8f, 1);
            footStep.Play();
        }

        x = Input.GetAxis("Horizontal");
        z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);

        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);

        //thermo
        if(thermoScript.CanUse && Input.GetKeyDown(KeyCode.Q)){
            animThermo.SetBool("thermo", true);
            thermoScript.enabled = false;
            Debug.Log("Q is pressed");
        }

        // Disabling thermo on press stops its Update, so CanUse stays true until release, when the
        // timer restarts from 0 and CanUse is cleared.
        if(thermoScript.CanUse && Input.GetKeyUp(KeyCode.Q)){
            animThermo.SetBool("thermo", false);
            thermoScript.enabled = true;
            thermoScript.timer = 0;
            thermoScript.CanUse = false;
            Debug.Log("Q is not pressed");
        }
        //thermo

        if(Input.GetKeyDown(KeyCode.Tab)){
            map.SetActive(true);
        }

        if(Input.GetKeyUp(KeyCode.Tab)){
            map.SetActive(false);
        }

    }
}
