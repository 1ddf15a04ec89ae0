/*
 * Button handlers: StartGame enables the player and hides the menu camera and text, and Quit exits
 * the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public GameObject player;
    public GameObject MenuCamera;
    public GameObject menuText;

    public void StartGame(){
        player.SetActive(true);
        MenuCamera.SetActive(false);
        menuText.SetActive(false);
    }

    public void Quit(){
        Application.Quit();
    }
}
