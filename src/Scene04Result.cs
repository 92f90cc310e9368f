/*
 * Shows the end-of-round result once and keeps a separate five-place table under keys Cockroach1
 * to Cockroach5. When SpeedControl becomes 1, Update copies the score from Canvas/TextCount,
 * ResultDisplay inserts it, and the five entries are listed. numJudge stops a second pass, and
 * ButtonConfirm always returns to 02Mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene04Result : MonoBehaviour
{
    int intResult;//本次结果
    /// <summary>
    /// Zero until the result has been shown; it is raised afterwards so Update skips the block.
    /// </summary>
    int numJudge;//判断条件

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerPrefs.GetInt("SpeedControl") == 1 && numJudge == 0)
        {
            GameObject.Find("Canvas/PanelResult").transform.Find("ImageBG").gameObject.SetActive(true);//获得成绩面板
            GameObject.Find("Canvas/PanelResult").transform.SetSiblingIndex(90);//成绩面板前置
            string str = GameObject.Find("Canvas/TextCount").GetComponent<Text>().text;//查看本局游戏成绩
            GameObject.Find("Canvas/PanelResult/ImageBG/Text").GetComponent<Text>().text = str;//玩家获得成绩
            // int.Parse throws if the label is not a plain integer.
            intResult = int.Parse(str);
            // Runs before the listing loop, so the shown table includes this round.
            ResultDisplay();
            for (int i = 1; i < 6; i++)
            {
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text" + i.ToString()).GetComponent<Text>().text = PlayerPrefs.GetInt("Cockroach" + i.ToString()).ToString();
            }
            numJudge++;
        }
    }

    void ResultDisplay()
    {
        // Descending insert: the first slot the score strictly beats takes it, lower slots move
        // down from the bottom up, and the fifth entry falls off. Unset keys read 0, so an empty
        // table takes any positive score at Cockroach1. Example: 12,9,7,0,0 with 8 gives
        // 12,9,8,7,0, and Text3 turns red.
        if (intResult > PlayerPrefs.GetInt("Cockroach1"))
        {
            PlayerPrefs.SetInt("Cockroach5", PlayerPrefs.GetInt("Cockroach4"));
            PlayerPrefs.SetInt("Cockroach4", PlayerPrefs.GetInt("Cockroach3"));
            PlayerPrefs.SetInt("Cockroach3", PlayerPrefs.GetInt("Cockroach2"));
            PlayerPrefs.SetInt("Cockroach2", PlayerPrefs.GetInt("Cockroach1"));
            PlayerPrefs.SetInt("Cockroach1", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cockroach2"))
        {
            PlayerPrefs.SetInt("Cockroach5", PlayerPrefs.GetInt("Cockroach4"));
            PlayerPrefs.SetInt("Cockroach4", PlayerPrefs.GetInt("Cockroach3"));
            PlayerPrefs.SetInt("Cockroach3", PlayerPrefs.GetInt("Cockroach2"));
            PlayerPrefs.SetInt("Cockroach2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cockroach3"))
        {
            PlayerPrefs.SetInt("Cockroach5", PlayerPrefs.GetInt("Cockroach4"));
            PlayerPrefs.SetInt("Cockroach4", PlayerPrefs.GetInt("Cockroach3"));
            PlayerPrefs.SetInt("Cockroach3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cockroach4"))
        {
            PlayerPrefs.SetInt("Cockroach5", PlayerPrefs.GetInt("Cockroach4"));
            PlayerPrefs.SetInt("Cockroach4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Cockroach5"))
        {
            // A score equal to the fifth entry is not enough to enter the table.
            PlayerPrefs.SetInt("Cockroach5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }
    }

    public void ButtonConfirm()
    {
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
