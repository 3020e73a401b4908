using UnityEngine;

public class Loading : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Loads the play scene in the background; nothing waits on the returned operation, so this
        // scene stays until loading completes.
        Application.LoadLevelAsync("Ingame");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
