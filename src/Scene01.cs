/*
 * Drives the main menu from the stored No1 value. Above 10, Start enables and restyles the score
 * button. Play goes straight to the standard scene below 5 and to mode selection otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DragonBones;

public class Scene01 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("No1") > 10)
        {
            GameObject.Find("Canvas/Image/ButtonScore").GetComponent<Button>().enabled = true;
            // Loads the Button1 sprite from a Resources folder and shows it in place of the
            // button's own image.
            GameObject.Find("Canvas/Image/ButtonScore").GetComponent<Image>().overrideSprite = Resources.Load("Button1", typeof(Sprite)) as Sprite;
            GameObject.Find("Canvas/Image/ButtonScore/Text").GetComponent<Text>().text = "<color=#26BCD5FF>记 录</color>";
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ButtonPlay()
    {
        if (PlayerPrefs.GetInt("No1") < 5)
        {
            SceneManager.LoadScene("Scenes/03Standard");
        }
        else
        {
            SceneManager.LoadScene("Scenes/02Mode");
        }
    }
    public void ButtonScore()
    {
        SceneManager.LoadScene("Scenes/10Score");
    }
    public void ButtonSupport()
    {
        SceneManager.LoadScene("Scenes/11Support");
    }
}
