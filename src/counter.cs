using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class counter : MonoBehaviour
{
    public TMP_Text score;
    public mouseLook mouselookScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        score.text = "Notes collected: " + mouselookScript.collectableCount;
        
        // Checked every frame, so the level loads as soon as the fifth note is collected.
        if(mouselookScript.collectableCount >= 5){
            SceneManager.LoadScene("level_1");
        }
    }
}
