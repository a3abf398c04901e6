/*
 * Shows, hides or quits through its own GameObject, and when isPause is set, toggles the pause
 * screen on Escape.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
    public bool isPause;
    public PauseBackground pauseBackground;
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Gone()
    {
        gameObject.SetActive(false);
    }
    public void Quit() { 
        Application.Quit();
    }
    private void Update()
    {
        // Update only runs while this object is active, so Escape does nothing while it is hidden.
        if (Input.GetKeyDown(KeyCode.Escape) && isPause)
        {
            pauseBackground.PressDown();
        }
    }
}
