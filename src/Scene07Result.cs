/*
 * Tracks the best five ant-round scores in PlayerPrefs keys Ant1 to Ant5 and shows them when the
 * round ends. Update waits for SpeedControl to read 1, then runs once. It shows the panel's
 * background, copies and parses the count text, and calls ResultDisplay to slot the score in. It
 * then fills Text1 to Text5 from the stored keys. ButtonConfirm loads the 02Mode scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene07Result : MonoBehaviour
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
            // The score comes from the count text on the canvas, so that text must hold a plain
            // integer when SpeedControl turns 1.
            string TextResult = GameObject.Find("Canvas/TextCount").GetComponent<Text>().text;
            GameObject.Find("Canvas/PanelResult/ImageBG/Text").GetComponent<Text>().text = TextResult;
            intResult = int.Parse(TextResult);
            ResultDisplay();
            for (int i=1; i<6; i++)
            {
                GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text"+i).GetComponent<Text>().text = PlayerPrefs.GetInt("Ant"+i).ToString();
            }

            numJudge++;
        }
    }

    void ResultDisplay()
    {
        // Comparisons are strict: a result equal to Ant1 is tested against Ant2 next, so ties rank
        // below older scores.
        if (intResult > PlayerPrefs.GetInt("Ant1"))
        {
            PlayerPrefs.SetInt("Ant5", PlayerPrefs.GetInt("Ant4"));
            PlayerPrefs.SetInt("Ant4", PlayerPrefs.GetInt("Ant3"));
            PlayerPrefs.SetInt("Ant3", PlayerPrefs.GetInt("Ant2"));
            PlayerPrefs.SetInt("Ant2", PlayerPrefs.GetInt("Ant1"));
            PlayerPrefs.SetInt("Ant1", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text1").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Ant2"))
        {
            PlayerPrefs.SetInt("Ant5", PlayerPrefs.GetInt("Ant4"));
            PlayerPrefs.SetInt("Ant4", PlayerPrefs.GetInt("Ant3"));
            PlayerPrefs.SetInt("Ant3", PlayerPrefs.GetInt("Ant2"));
            PlayerPrefs.SetInt("Ant2", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text2").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Ant3"))
        {
            PlayerPrefs.SetInt("Ant5", PlayerPrefs.GetInt("Ant4"));
            PlayerPrefs.SetInt("Ant4", PlayerPrefs.GetInt("Ant3"));
            PlayerPrefs.SetInt("Ant3", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text3").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Ant4"))
        {
            // Example: with the table at 9,8,7,6,5, a result of 7 passes only this test, giving
            // 9,8,7,7,6; the old 5 is dropped and Text4 turns red.
            PlayerPrefs.SetInt("Ant5", PlayerPrefs.GetInt("Ant4"));
            PlayerPrefs.SetInt("Ant4", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text4").GetComponent<Text>().color = Color.red;
        }
        else if (intResult > PlayerPrefs.GetInt("Ant5"))
        {
            // A result that does not beat Ant5 leaves the table unchanged, and no row turns red.
            PlayerPrefs.SetInt("Ant5", intResult);
            GameObject.Find("Canvas/PanelResult/ImageBG/ImageResult/ImageResult/Text5").GetComponent<Text>().color = Color.red;
        }

    }

    public void ButtonConfirm()
    {
        SceneManager.LoadScene("Scenes/02Mode");
    }
}
