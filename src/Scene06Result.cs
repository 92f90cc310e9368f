/*
 * Reveals the result panel once the stored SpeedControl flag reads 1 and records the round's count
 * in a five-slot high-score table kept in PlayerPrefs as Mosquito1 to Mosquito5, highest first.
 * Update does this on the first such frame only: it parses the count text, lets ResultDisplay
 * insert it, then copies all five stored values into the panel's rows. ButtonConfirm goes back to
 * the 02Mode scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene06Result : MonoBehaviour
{
    int intResult;
    /// <summary>
    /// Guard for the one-time result block: 0 before it runs, 1 after.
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
            // Throws if the count text is not an integer; numJudge is then never incremented, so
            // the block is tried again on the next frame.
            intResult = int.Parse(TextResult);
            ResultDisplay();
            // The rows are read after ResultDisplay, so the panel shows the updated ranking.
            for (int i=1; i<6; i++)
            {
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text"+i).GetComponent<Text>().text = PlayerPrefs.GetInt("Mosquito"+i).ToString();
            }

            numJudge++;
        }
    }

    void ResultDisplay()
    {
        // Each branch finds the first slot the score beats, pushes the lower entries down one
        // place and stores the score there. Example: with an empty table every key reads 0, so a
        // result of 12 lands in Mosquito1 and Text1 turns red.
        if (intResult > PlayerPrefs.GetInt("Mosquito1"))
        {
            PlayerPrefs.SetInt("Mosquito5", PlayerPrefs.GetInt("Mosquito4"));
            PlayerPrefs.SetInt("Mosquito4", PlayerPrefs.GetInt("Mosquito3"));
            PlayerPrefs.SetInt("Mosquito3", PlayerPrefs.GetInt("Mosquito2"));
            PlayerPrefs.SetInt("Mosquito2", PlayerPrefs.GetInt("Mosquito1"));
            PlayerPrefs.SetInt("Mosquito1", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Mosquito2"))
        {
            PlayerPrefs.SetInt("Mosquito5", PlayerPrefs.GetInt("Mosquito4"));
            PlayerPrefs.SetInt("Mosquito4", PlayerPrefs.GetInt("Mosquito3"));
            PlayerPrefs.SetInt("Mosquito3", PlayerPrefs.GetInt("Mosquito2"));
            PlayerPrefs.SetInt("Mosquito2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Mosquito3"))
        {
            PlayerPrefs.SetInt("Mosquito5", PlayerPrefs.GetInt("Mosquito4"));
            PlayerPrefs.SetInt("Mosquito4", PlayerPrefs.GetInt("Mosquito3"));
            PlayerPrefs.SetInt("Mosquito3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Mosquito4"))
        {
            PlayerPrefs.SetInt("Mosquito5", PlayerPrefs.GetInt("Mosquito4"));
            PlayerPrefs.SetInt("Mosquito4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Mosquito5"))
        {
            PlayerPrefs.SetInt("Mosquito5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }

    }

    public void ButtonConfirm()
    {
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
