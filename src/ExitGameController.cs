/*
 * The Cancel button toggles an exit prompt. Showing it pauses the game by setting Time.timeScale
 * to 0, and cancelling restores the saved scale.
 */
using UnityEngine;

public class ExitGameController: MonoBehaviour
{
    public GameObject ExitUI;

    private float _timeScale;

    public void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {

            if (ExitUI.activeSelf)
            {
                CancelExit();
            }
            else
            {
                // Saves the current scale so CancelExit restores it, for example 0.5 if the game
                // was already slowed.
                _timeScale = Time.timeScale;
                Time.timeScale = 0;
                ExitUI.SetActiveWithCheck(true);
            }
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void CancelExit()
    {
        Time.timeScale = _timeScale;
        ExitUI.SetActiveWithCheck(false);
    }
}
