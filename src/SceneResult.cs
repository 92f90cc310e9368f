/*
 * Builds a results screen from seven counts saved in PlayerPrefs, drawing each count as a
 * horizontal bar whose width is its share of their total. Start first sums the counts into intSum,
 * because SingleDisplay divides by it, and then ScoreDisplay decides how many rows to show. Rows
 * appear in a fixed order. Each row's label is moved to the right end of its bar and shows the raw
 * count. ButtonMain loads the main scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneResult : MonoBehaviour
{
    /// <summary>
    /// Total of all seven counts. It stays 0 until Start runs, and a total of 0 gives every bar
    /// zero width.
    /// </summary>
    private int intSum;

    // Use this for initialization
    private void Start()
    {
        intSum = PlayerPrefs.GetInt("No1") +
            PlayerPrefs.GetInt("Cockroach1") +
            PlayerPrefs.GetInt("Beetle1") +
            PlayerPrefs.GetInt("Mosquito1") +
            PlayerPrefs.GetInt("Ant1") +
            PlayerPrefs.GetInt("Cricket1") +
            PlayerPrefs.GetInt("TigerBeetle1");

        ScoreDisplay();
    }
    
    // Update is called once per frame
    private void Update()
    {

    }

    private void ScoreDisplay()
    {
        // Rows are shown up to the highest-numbered row with a count above zero, and every row
        // before it is shown too, even with a count of zero. For example, if Cricket1 is 2 and
        // Beetle1, Ant1 and TigerBeetle1 are 0, rows 1 to 4 appear. Row 1 is shown in every
        // branch.
        if(PlayerPrefs.GetInt("TigerBeetle1") > 0)
        {
            SingleDisplay(1);
            SingleDisplay(2);
            SingleDisplay(3);
            SingleDisplay(4);
            SingleDisplay(5);
            SingleDisplay(6);
            SingleDisplay(7);
        }
        else if (PlayerPrefs.GetInt("Ant1") > 0)
        {
            SingleDisplay(1);
            SingleDisplay(2);
            SingleDisplay(3);
            SingleDisplay(4);
            SingleDisplay(5);
            SingleDisplay(6);
        }
        else if (PlayerPrefs.GetInt("Beetle1") > 0)
        {
            SingleDisplay(1);
            SingleDisplay(2);
            SingleDisplay(3);
            SingleDisplay(4);
            SingleDisplay(5);
        }
        else if (PlayerPrefs.GetInt("Cricket1") > 0)
        {
            SingleDisplay(1);
            SingleDisplay(2);
            SingleDisplay(3);
            SingleDisplay(4);
        }
        else if (PlayerPrefs.GetInt("Mosquito1") > 0)
        {
            SingleDisplay(1);
            SingleDisplay(2);
            SingleDisplay(3);
        }
        else if (PlayerPrefs.GetInt("Cockroach1") > 0)
        {
            SingleDisplay(1);
            SingleDisplay(2);
        }
        else
        {
            SingleDisplay(1);
        }
    }

    private void SingleDisplay(int num)
    {
        int intNum;
        float fltButtonPosX;

        // A second image for each row is named with ten times the row number, so row 3 enables
        // Image30 while its bar is Image3.
        GameObject.Find("Canvas/ButtonMain/Image" + (num * 10).ToString()).GetComponent<Image>().enabled = true;

        // Row numbers map to keys in this order: 1 No1, 2 Cockroach1, 3 Mosquito1, 4 Cricket1, 5
        // Beetle1, 6 Ant1, and any other number TigerBeetle1.
        if (num == 1)
        {
            intNum = PlayerPrefs.GetInt("No1");
        }
        else if (num == 2)
        {
            intNum = PlayerPrefs.GetInt("Cockroach1");
        }
        else if (num == 3)
        {
            intNum = PlayerPrefs.GetInt("Mosquito1");
        }
        else if (num == 4)
        {
            intNum = PlayerPrefs.GetInt("Cricket1");

        }
        else if (num == 5)
        {
            intNum = PlayerPrefs.GetInt("Beetle1");
        }
        else if (num == 6)
        {
            intNum = PlayerPrefs.GetInt("Ant1");
        }
        else
        {
            intNum = PlayerPrefs.GetInt("TigerBeetle1");
        }

        // The width uses integer arithmetic and truncates. For example, a count of 3 out of 7
        // gives 2130 / 7 = 304. With no count saved, the sum is 0 and so is the width. The height
        // is kept.
        GameObject.Find("Canvas/ButtonMain/Image" + num.ToString()).GetComponent<Image>().rectTransform.sizeDelta = new Vector2(intSum == 0 ? 0 : 710 * intNum / intSum, GameObject.Find("Canvas/ButtonMain/Image" + num.ToString()).GetComponent<Image>().rectTransform.sizeDelta.y);
        GameObject.Find("Canvas/ButtonMain/Image" + num.ToString()).GetComponent<Image>().enabled = true;
        
        // The label goes 10 units left of the bar's right end, taken as the bar's x position plus
        // its new width. Its y stays as it was.
        fltButtonPosX = GameObject.Find("Canvas/ButtonMain/Image" + num.ToString()).transform.position.x + GameObject.Find("Canvas/ButtonMain/Image" + num.ToString()).GetComponent<Image>().rectTransform.sizeDelta.x;
        GameObject.Find("Canvas/ButtonMain/Text (" + num.ToString() + ")").transform.position = new Vector2(fltButtonPosX - 10, GameObject.Find("Canvas/ButtonMain/Text (" + num.ToString() + ")").transform.position.y);

        GameObject.Find("Canvas/ButtonMain/Text (" + num.ToString() + ")").GetComponent<Text>().text = intNum.ToString();
        GameObject.Find("Canvas/ButtonMain/Text (" + num.ToString() + ")").GetComponent<Text>().enabled = true;
    }

    public void ButtonMain()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Scenes/01Main");
    }
}
