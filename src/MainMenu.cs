/*
 * Play loads scene 1 and Exit quits; Awake sets Time.timeScale back to 1, since Player sets it to
 * 0 at game over.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private void Awake()
    {
        Time.timeScale = 1;
    }
    public void Play()
    {
        Application.LoadLevel(1);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
