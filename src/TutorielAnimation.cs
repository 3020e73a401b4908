/*
 * Freezes time while a tutorial is active and bounces the mainTutoriel panel up and down until the
 * tutorial flag clears, then hides the panel.
 */
using UnityEngine;

public class TutorielAnimation : MonoBehaviour {

    public GameObject mainTutoriel;
    private bool launchAnim;
    private bool comeBackAnim1;
    void Start(){
        // A Time.timeScale of 0 stops scaled time, but Update still runs each frame, so the panel
        // keeps moving.
        if(Manager.Instance.isTutorial.val){
            Time.timeScale = 0;
        }
    }
    void Update() {
        if(Manager.Instance.isTutorial.val){
            moveMainTutoriel();
        }
        else{
            mainTutoriel.SetActive(false);
        }
    }
    private void moveMainTutoriel(){
        // Reaching 300 or more starts the way down, and reaching 0 or less starts the way up. The
        // panel rises 10 units and falls 5 units each frame, not each second.
        if(mainTutoriel.GetComponent<RectTransform>().offsetMax.y >= 300){
            launchAnim = false;
            comeBackAnim1 = true;  
        }
        if(mainTutoriel.GetComponent<RectTransform>().offsetMax.y <= 0){
            launchAnim = true;
            comeBackAnim1 = false;
        }
        if(launchAnim){
            mainTutoriel.GetComponent<RectTransform>().offsetMax = new Vector2(0, mainTutoriel.GetComponent<RectTransform>().offsetMax.y + 10);
            // Both edges are shifted by the same step, which moves the rect without resizing it.
            mainTutoriel.GetComponent<RectTransform>().offsetMin = new Vector2(0, mainTutoriel.GetComponent<RectTransform>().offsetMin.y + 10);
        }
        else if(comeBackAnim1){
            mainTutoriel.GetComponent<RectTransform>().offsetMax = new Vector2(0, mainTutoriel.GetComponent<RectTransform>().offsetMax.y - 5);
            mainTutoriel.GetComponent<RectTransform>().offsetMin = new Vector2(0, mainTutoriel.GetComponent<RectTransform>().offsetMin.y - 5);
        }
    }
}
