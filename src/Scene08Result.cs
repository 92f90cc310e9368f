/*
 * Ends a tiger beetle round by showing the result panel and updating a descending five-entry score
 * table stored in PlayerPrefs as TigerBeetle1 to TigerBeetle5. Update checks SpeedControl each
 * frame and, on the first frame it is 1, parses the count text. It then calls ResultDisplay to
 * insert that score and fills the panel's rows from the stored keys. ButtonConfirm leads back to
 * the 02Mode scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene08Result : MonoBehaviour
{
    int intResult;
    /// <summary>
    /// Set to 1 after the first pass of the result block, which keeps the score from being inserted
    /// again on later frames.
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
            // A high sibling index moves the panel toward the end of its parent's child list, and
            // later UI siblings draw over earlier ones.
            GameObject.Find("Canvas/PanelResult").transform.SetSiblingIndex(90);
            string TextResult = GameObject.Find("Canvas/TextCount").GetComponent<Text>().text;
            GameObject.Find("Canvas/PanelResult/ImageBG/Text").GetComponent<Text>().text = TextResult;
            intResult = int.Parse(TextResult);
            ResultDisplay();
            for (int i=1; i<6; i++)
            {
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text"+i).GetComponent<Text>().text = PlayerPrefs.GetInt("TigerBeetle"+i).ToString();
            }

            numJudge++;
        }
    }

    void ResultDisplay()
    {
        if (intResult > PlayerPrefs.GetInt("TigerBeetle1"))
        {
            // Order matters: slot 5 takes slot 4 before slot 4 takes slot 3, and so on, so no
            // value is lost except the old fifth.
            PlayerPrefs.SetInt("TigerBeetle5", PlayerPrefs.GetInt("TigerBeetle4"));
            PlayerPrefs.SetInt("TigerBeetle4", PlayerPrefs.GetInt("TigerBeetle3"));
            PlayerPrefs.SetInt("TigerBeetle3", PlayerPrefs.GetInt("TigerBeetle2"));
            PlayerPrefs.SetInt("TigerBeetle2", PlayerPrefs.GetInt("TigerBeetle1"));
            PlayerPrefs.SetInt("TigerBeetle1", intResult);
            // Text1 to Text5 share one parent, and the red row is the slot where the new score was
            // written.
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("TigerBeetle2"))
        {
            PlayerPrefs.SetInt("TigerBeetle5", PlayerPrefs.GetInt("TigerBeetle4"));
            PlayerPrefs.SetInt("TigerBeetle4", PlayerPrefs.GetInt("TigerBeetle3"));
            PlayerPrefs.SetInt("TigerBeetle3", PlayerPrefs.GetInt("TigerBeetle2"));
            PlayerPrefs.SetInt("TigerBeetle2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("TigerBeetle3"))
        {
            PlayerPrefs.SetInt("TigerBeetle5", PlayerPrefs.GetInt("TigerBeetle4"));
            PlayerPrefs.SetInt("TigerBeetle4", PlayerPrefs.GetInt("TigerBeetle3"));
            PlayerPrefs.SetInt("TigerBeetle3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("TigerBeetle4"))
        {
            PlayerPrefs.SetInt("TigerBeetle5", PlayerPrefs.GetInt("TigerBeetle4"));
            PlayerPrefs.SetInt("TigerBeetle4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("TigerBeetle5"))
        {
            PlayerPrefs.SetInt("TigerBeetle5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }

    }

    public void ButtonConfirm()
    {
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
