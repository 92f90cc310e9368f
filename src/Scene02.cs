/*
 * Mode-selection menu: Start hides five mode buttons under Canvas/ButtonMain, then ButtonDisplay
 * shows them again in tiers set by the stored No1 value. Each public method loads one scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene02 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Locking has to run first, while the buttons are still active, because GameObject.Find in
        // ButtonLocked cannot find inactive objects.
        ButtonLocked("ButtonBeetle");
        ButtonLocked("ButtonMosquito");
        ButtonLocked("ButtonAnt");
        ButtonLocked("ButtonTigerBeetle");
        ButtonLocked("ButtonCricket");
        ButtonDisplay();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /**启动时检测按钮
    */
    private void ButtonDisplay()
    {

        // The tiers add up: 10 shows Mosquito, 20 adds Cricket, 50 Beetle, 100 Ant and 200
        // TigerBeetle; below 10 all five stay hidden.
        if (PlayerPrefs.GetInt("No1") >= 200)
        {
            ButtonUnlocked("ButtonMosquito");
            ButtonUnlocked("ButtonCricket");
            ButtonUnlocked("ButtonBeetle");
            ButtonUnlocked("ButtonAnt");
            ButtonUnlocked("ButtonTigerBeetle");
        }
        else if (PlayerPrefs.GetInt("No1") >= 100)
        {
            ButtonUnlocked("ButtonMosquito");
            ButtonUnlocked("ButtonCricket");
            ButtonUnlocked("ButtonBeetle");
            ButtonUnlocked("ButtonAnt");
        }
        else if (PlayerPrefs.GetInt("No1") >= 50)
        {
            ButtonUnlocked("ButtonMosquito");
            ButtonUnlocked("ButtonCricket");
            ButtonUnlocked("ButtonBeetle");
        }
        else if (PlayerPrefs.GetInt("No1") >= 20)
        {
            ButtonUnlocked("ButtonMosquito");
            ButtonUnlocked("ButtonCricket");
        }
        else if (PlayerPrefs.GetInt("No1") >= 10)
        {
            ButtonUnlocked("ButtonMosquito");
        }
    }

    public void ButtonMain()
    {
        SceneManager.LoadScene("Scenes/01Main");
    }
    public void ButtonStandard()
    {
        SceneManager.LoadScene("Scenes/03Standard");
    }
    public void ButtonCockroach()
    {
        SceneManager.LoadScene("Scenes/04Cockroach");
    }
    public void ButtonBeetle()
    {
        SceneManager.LoadScene("Scenes/05Beetle");
    }
    public void ButtonMosquito()
    {
        SceneManager.LoadScene("Scenes/06Mosquito");
    }
    public void ButtonAnt()
    {
        SceneManager.LoadScene("Scenes/07Ant");
    }
    public void ButtonBedbug()
    {
        SceneManager.LoadScene("Scenes/08TigerBeetle");
    }
    public void ButtonCricket()
    {
        SceneManager.LoadScene("Scenes/09Cricket");
    }

    /**隐藏按钮
   */
    private void ButtonLocked(string str)
    {
        GameObject.Find("Canvas/ButtonMain/" + str).SetActive(false);
    }
    /**显示按钮
    */
    private void ButtonUnlocked(string str)
    {
        // The button is inactive at this point, so it is reached through its parent's
        // transform.Find, which also searches inactive children.
        GameObject.Find("Canvas/ButtonMain").transform.Find(str).gameObject.SetActive(true);
    }

}
