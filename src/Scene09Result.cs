/*
 * Shows the cricket round's result and maintains a top-five table in PlayerPrefs keys Cricket1 to
 * Cricket5, largest first. Update does nothing until SpeedControl reads 1. On that first frame it
 * reveals the panel and parses the count text, and ResultDisplay inserts the count into the table.
 * The five stored values are then written to the panel's rows. ButtonConfirm switches to the
 * 02Mode scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene09Result : MonoBehaviour
{
    int intResult;
    int numJudge;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl")==1&&numJudge==0)
        {
            GameObject.Find("Canvas/PanelResult").transform.Find("ImageBG").gameObject.SetActive(true);
            GameObject.Find("Canvas/PanelResult").transform.SetSiblingIndex(90);
            string TextResult = GameObject.Find("Canvas/TextCount").GetComponent<Text>().text;
            GameObject.Find("Canvas/PanelResult/ImageBG/Text").GetComponent<Text>().text = TextResult;
            // Throws if the count text is not an integer; numJudge then stays 0, so the block runs
            // again on the next frame.
            intResult = int.Parse(TextResult);
            ResultDisplay();
            for (int i=1; i<6; i++)
            {
                // Unset Cricket keys read as 0, so a fresh table shows zeros in the rows below the
                // new score.
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text"+i).GetComponent<Text>().text = PlayerPrefs.GetInt("Cricket"+i).ToString();
            }

            numJudge++;
        }
    }

    void ResultDisplay()
    {
        // Example: stored 20,15,10,5,0 and a result of 18 fail the Cricket1 test and pass the
        // Cricket2 test, so the lower entries shift down one place and the table becomes
        // 20,18,15,10,5, with Text2 shown in red.
        if (intResult > PlayerPrefs.GetInt("Cricket1"))
        {
            PlayerPrefs.SetInt("Cricket5", PlayerPrefs.GetInt("Cricket4"));
            PlayerPrefs.SetInt("Cricket4", PlayerPrefs.GetInt("Cricket3"));
            PlayerPrefs.SetInt("Cricket3", PlayerPrefs.GetInt("Cricket2"));
            PlayerPrefs.SetInt("Cricket2", PlayerPrefs.GetInt("Cricket1"));
            PlayerPrefs.SetInt("Cricket1", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cricket2"))
        {
            PlayerPrefs.SetInt("Cricket5", PlayerPrefs.GetInt("Cricket4"));
            PlayerPrefs.SetInt("Cricket4", PlayerPrefs.GetInt("Cricket3"));
            PlayerPrefs.SetInt("Cricket3", PlayerPrefs.GetInt("Cricket2"));
            PlayerPrefs.SetInt("Cricket2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cricket3"))
        {
            PlayerPrefs.SetInt("Cricket5", PlayerPrefs.GetInt("Cricket4"));
            PlayerPrefs.SetInt("Cricket4", PlayerPrefs.GetInt("Cricket3"));
            PlayerPrefs.SetInt("Cricket3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cricket4"))
        {
            PlayerPrefs.SetInt("Cricket5", PlayerPrefs.GetInt("Cricket4"));
            PlayerPrefs.SetInt("Cricket4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cricket5"))
        {
            PlayerPrefs.SetInt("Cricket5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }

    }

    public void ButtonConfirm()
    {
        // Loads by path, so the scene must be included in the build settings for this call to
        // succeed.
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
