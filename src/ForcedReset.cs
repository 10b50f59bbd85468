using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;



[RequireComponent(typeof(GUITexture))]
public class ForcedReset : MonoBehaviour
{

    // Update is called once per frame
    private void Update()
    {
        // if we have forced a reset ...
        if (CrossPlatformInputManager.GetButtonDown("ResetObject"))
        {
            // Reloads the scene that is currently loaded, which discards all runtime state in it.
            Application.LoadLevelAsync(Application.loadedLevelName);
        }
    }
}
