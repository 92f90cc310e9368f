/*
 * Shows the round's how-to panel, plays its timeline and reveals the confirm button after 3
 * seconds. Confirming enables the spawner and result scripts, so the round's timing starts from
 * that click, not from scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class Scene03Guide : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameObject.Find("Canvas/PanelGuide/ImageBG/Text1").GetComponent<Text>().text = "快<color=#ff0000><size=70>按住</size></color>不断出现的昆虫来消灭它们！";
        GameObject.Find("Canvas/PanelGuide/ImageBG").GetComponent<PlayableDirector>().Play();
        StartCoroutine(ButtonDisplay(3f));
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonConfirm()
    {
        // When these components are enabled for the first time, their Start runs; Scene03's Start
        // resets SpeedControl and queues every spawn.
        GameObject.Find("Canvas/GameObject-CopyControl").GetComponent<Scene03>().enabled = true;//生成昆虫脚本启动
        GameObject.Find("Canvas/GameObject-ResultDisplay").GetComponent<Scene03Result>().enabled = true;//游戏结束时脚本启动
        GameObject.Find("Canvas/PanelGuide/ImageBG").SetActive(false);
    }

    IEnumerator ButtonDisplay(float flo)
    {
        yield return new WaitForSeconds(flo);
        // transform.Find reaches the button even while it is inactive, which GameObject.Find would
        // not.
        GameObject.Find("Canvas/PanelGuide/ImageBG").transform.Find("Button").gameObject.SetActive(true);
    }
}
