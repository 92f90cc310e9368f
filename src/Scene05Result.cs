/*
 * Shows the round's result panel and keeps a top-five score table in PlayerPrefs under Beetle1 to
 * Beetle5, best first. Update polls SpeedControl every frame. On the first frame it reads 1,
 * Update reveals the panel, parses the count text and has ResultDisplay insert that score into the
 * table. It then writes the five stored values into the panel. ButtonConfirm returns to the 02Mode
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene05Result : MonoBehaviour
{
    int intResult;
    /// <summary>
    /// Goes from 0 to 1 after the result block runs, so the insert happens once even while
    /// SpeedControl keeps reading 1 on later frames.
    /// </summary>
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
            intResult = int.Parse(TextResult);
            ResultDisplay();
            for (int i=1; i<6; i++)
            {
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text"+i).GetComponent<Text>().text = PlayerPrefs.GetInt("Beetle"+i).ToString();
            }

            numJudge++;
        }
    }

    void ResultDisplay()
    {
        // Unset keys read as 0, and the tests are strict, so a tie goes below the existing entry
        // and a score of 0 or less never enters an empty table. Example: stored 50,40,30,20,10
        // with result 35 fails the first two tests and lands in slot 3, leaving 50,40,35,30,20.
        if (intResult > PlayerPrefs.GetInt("Beetle1"))
        {
            // Copies run bottom-up so each value moves before its key is overwritten; the old
            // fifth entry drops out.
            PlayerPrefs.SetInt("Beetle5", PlayerPrefs.GetInt("Beetle4"));
            PlayerPrefs.SetInt("Beetle4", PlayerPrefs.GetInt("Beetle3"));
            PlayerPrefs.SetInt("Beetle3", PlayerPrefs.GetInt("Beetle2"));
            PlayerPrefs.SetInt("Beetle2", PlayerPrefs.GetInt("Beetle1"));
            PlayerPrefs.SetInt("Beetle1", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Beetle2"))
        {
            PlayerPrefs.SetInt("Beetle5", PlayerPrefs.GetInt("Beetle4"));
            PlayerPrefs.SetInt("Beetle4", PlayerPrefs.GetInt("Beetle3"));
            PlayerPrefs.SetInt("Beetle3", PlayerPrefs.GetInt("Beetle2"));
            PlayerPrefs.SetInt("Beetle2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Beetle3"))
        {
            PlayerPrefs.SetInt("Beetle5", PlayerPrefs.GetInt("Beetle4"));
            PlayerPrefs.SetInt("Beetle4", PlayerPrefs.GetInt("Beetle3"));
            PlayerPrefs.SetInt("Beetle3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Beetle4"))
        {
            PlayerPrefs.SetInt("Beetle5", PlayerPrefs.GetInt("Beetle4"));
            PlayerPrefs.SetInt("Beetle4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Beetle5"))
        {
            PlayerPrefs.SetInt("Beetle5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }

    }

    public void ButtonConfirm()
    {
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
