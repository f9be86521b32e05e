/*
 * Checks every frame for Escape and quits the application when pressed.
 */
using UnityEngine;

public class GameplayExit : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Ignored when running inside the Unity editor.
            Application.Quit();
        }
    }
}
