/*
 * Runs game flow: GameOver shows the game-over canvas and freezes time, other methods reload this
 * scene, load named scenes or quit, and AddScore grows a score counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject gameOverCanvas;
    public static GameManager Instance;
    int _score = 0;

    void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here after a GameOver
        // freeze followed by Replay.
        Time.timeScale = 1;
        Instance = this;
    }

    public void GameOver()
    {
        gameOverCanvas.SetActive(true);
        Time.timeScale = 0;
    }

    public void Replay()
    { 
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GoToMenu()
    {
        
        SceneManager.LoadScene("StartScene");

    }


    public void Quitter()
    {

        Application.Quit();

    }


    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public int GetScore()
    {
        return _score;
    }

    internal void AddScore(int nbOfPoints)
    {
        _score += nbOfPoints;
    }
}
