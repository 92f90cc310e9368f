/*
 * Shows the end-of-round result once, keeps a five-place high-score table in PlayerPrefs keys No1
 * to No5, and routes the player onward. Update waits for SpeedControl to become 1, copies the
 * score from Canvas/TextCount, inserts it through ResultDisplay and then lists all five entries.
 * numJudge keeps this to a single pass. Start prepares TGSDK so that ButtonConfirm can show an ad
 * after a qualifying round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Together;

public class Scene03Result : MonoBehaviour
{
    int intResult;//本次结果
    /// <summary>
    /// Zero until the result has been shown once; Update then raises it to block any repeat.
    /// </summary>
    int numJudge;//判断条件

    // Use this for initialization
    void Start()
    {
        TGSDK.Initialize();
        TGSDK.PreloadAd();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 1 && numJudge == 0)
        {
            GameObject.Find("Canvas/PanelResult").transform.Find("ImageBG").gameObject.SetActive(true);//获得成绩面板
            // Moves the panel late among its siblings so that it draws over the game UI.
            GameObject.Find("Canvas/PanelResult").transform.SetSiblingIndex(90);//成绩面板前置
            string str = GameObject.Find("Canvas/TextCount").GetComponent<Text>().text;//查看本局游戏成绩
            GameObject.Find("Canvas/PanelResult/ImageBG/Text").GetComponent<Text>().text = str;//玩家获得成绩
            intResult = int.Parse(str);
            // Must run before the loop below, so the listed table already includes this round.
            ResultDisplay();
            for (int i = 1; i < 6; i++)
            {
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text" + i.ToString()).GetComponent<Text>().text = PlayerPrefs.GetInt("No" + i.ToString()).ToString();
            }
            numJudge++;
        }
    }

    void ResultDisplay()
    {
        // Inserts into a descending table: the first slot the score beats takes it, lower slots
        // shift down one, and the old fifth entry is dropped. The shifts go from the bottom up so
        // no value is overwritten before it is copied. Ties do not count (strict >), and unset
        // keys read 0, so a score of 0 never enters. Example: 50,40,30,20,10 with 35 becomes
        // 50,40,35,30,20, and Text3 turns red.
        if (intResult > PlayerPrefs.GetInt("No1"))
        {
            PlayerPrefs.SetInt("No5", PlayerPrefs.GetInt("No4"));
            PlayerPrefs.SetInt("No4", PlayerPrefs.GetInt("No3"));
            PlayerPrefs.SetInt("No3", PlayerPrefs.GetInt("No2"));
            PlayerPrefs.SetInt("No2", PlayerPrefs.GetInt("No1"));
            PlayerPrefs.SetInt("No1", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("No2"))
        {
            PlayerPrefs.SetInt("No5", PlayerPrefs.GetInt("No4"));
            PlayerPrefs.SetInt("No4", PlayerPrefs.GetInt("No3"));
            PlayerPrefs.SetInt("No3", PlayerPrefs.GetInt("No2"));
            PlayerPrefs.SetInt("No2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("No3"))
        {
            PlayerPrefs.SetInt("No5", PlayerPrefs.GetInt("No4"));
            PlayerPrefs.SetInt("No4", PlayerPrefs.GetInt("No3"));
            PlayerPrefs.SetInt("No3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("No4"))
        {
            PlayerPrefs.SetInt("No5", PlayerPrefs.GetInt("No4"));
            PlayerPrefs.SetInt("No4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("No5"))
        {
            PlayerPrefs.SetInt("No5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }
    }

    public void ButtonConfirm()
    {
        // A best score under 10 sends the player to 01Main. Otherwise the player goes to 02Mode,
        // and a round of 15 or more also tries the rewarded ad if TGSDK has one ready.
        if (PlayerPrefs.GetInt("No1") < 10)//防止还没玩，就出错
        {
            SceneManager.LoadScene("Scenes/01Main");
        }
        else
        {
            //载入游戏模式缓冲界面
            SceneManager.LoadScene("Scenes/02Mode");

            if (intResult >= 15)//条件满足，播放视频
            {
                StartCoroutine(IntervalToScene(0.5f));
                if (TGSDK.CouldShowAd("YOUR_AD_PLACEMENT_ID"))  //激励的广告位
                {
                    TGSDK.ShowAd("YOUR_AD_PLACEMENT_ID");
                }
            }
            else
            {
                //直接回主界面
                SceneManager.LoadScene("Scenes/02Mode");
            }
        }
    }

    IEnumerator IntervalToScene(float flo)
    {
        yield return new WaitForSeconds(flo);
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
