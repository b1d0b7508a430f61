/*
 * Handles menu buttons that load the start scene or one of two game scenes, and shows the losing
 * panel when ShowLoose is called, while ScoreText and Winpanel are only held as fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainCanvasManager : MonoBehaviour
{
    public Text ScoreText;
    public GameObject Winpanel;
    public GameObject Loosepanel;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnButtonRestartClick()
    {
        SceneManager.LoadScene("StartScene");

    }

    public void OnButtonMode1Click()
    {
        SceneManager.LoadScene("GameScene");
    }

    public void OnButtonMode2Click()
    {
        SceneManager.LoadScene("GameScene2");
    }

    internal void ShowLoose()
    {
        Loosepanel.SetActive(true);
    }
}
