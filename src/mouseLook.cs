/*
 * Turns mouse motion into first-person looking. Vertical motion pitches this object, clamped to
 * ±90 degrees, and horizontal motion yaws the player body. Pressing E while a ray within maxRange
 * hits the collectable layer plays a sound, counts the pickup and destroys the hit object.
 */
using UnityEngine;

public class mouseLook : MonoBehaviour
{
    public Transform playerBody;

    float xRotation = 0f;
    public float mouseSens;
    
    public LayerMask WhatIsCollectable;
    public float maxRange;
    public float collectableCount;
    AudioSource paper;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        collectableCount = 0;
        paper = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
       
        
        float mouseX = Input.GetAxis("Mouse X") * mouseSens * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSens * Time.deltaTime;

        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, transform.localRotation.y, 0f);
        playerBody.Rotate(Vector3.up * mouseX);

        // The raycast runs every frame before the key check, and its hit is used only on the frame
        // E goes down.
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, maxRange, WhatIsCollectable) && Input.GetKeyDown(KeyCode.E)) 
        
        {

            paper.Play();
            collectableCount = collectableCount + 1f;
            Destroy(hit.transform.gameObject);
            
        }

    }

}
