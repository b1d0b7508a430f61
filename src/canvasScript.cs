/*
 * Shows the current score and the stored best score, saving a new best to PlayerPrefs under
 * meilleurscore whenever MajScore gets a higher value.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvasScript : MonoBehaviour
{
    public Text txtscore;
    public Text txtmscore;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 when no best score has been saved yet.
        txtmscore.text = "Meilleur Score : " + PlayerPrefs.GetInt("meilleurscore").ToString();

    }

    public void MajScore(int sc)
    {
        txtscore.text = sc.ToString();
      
        if(sc > PlayerPrefs.GetInt("meilleurscore"))
        {
            PlayerPrefs.SetInt("meilleurscore", sc);
        }

    }


}
