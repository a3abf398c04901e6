/*
 * Toggles a pause screen: showing it sets Time.timeScale to 0, hiding it restores 1, and isShowed
 * tells PressDown which one to do.
 */
using UnityEngine;

public class PauseBackground : MonoBehaviour
{
    private bool isShowed;
    public void Show()
    {
        gameObject.SetActive(true);
        Time.timeScale = 0;
        isShowed = true;
    }
    public void Gone()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
        isShowed = false;
    }
    public void PressDown()
    {
        if (isShowed)
        {
            Gone();
        }
        else {
            Show();
        }
    }

}
