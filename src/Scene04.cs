/*
 * Spawns one insect type for a timed round. Start clears SpeedControl and queues 1000 coroutines
 * that fire every 2 seconds from 2 s to 2000 s, each cloning btn under its parent with
 * MoveCockroach enabled. When SpeedControl turns 1, Update deactivates the spawner object, which
 * stops the spawns still waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene04 : MonoBehaviour
{    
    public GameObject btn;                       //蟑螂

    float InitialTime = 2f;                      //生成时间：2s，4s，6s，8s...
    float IntervalTime = 2f;                     //生成间隔

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("SpeedControl", 0);   //倒计时正常流逝0，倒计时归零1

        ContinueCopyButton();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 1)//当游戏倒计时结束，将停止运作
        {
            GameObject.Find("Canvas/GameObject-CopyControl").SetActive(false);
        }
    }

    void ContinueCopyButton()//持续产生昆虫
    {
        // Every iteration queues a regular spawn; this spawner has no fixed introductions.
        for (int i = 0; i < 1000; i++)
        {
            StartCoroutine(CopyNewButton(InitialTime));//昆虫生成
            InitialTime = InitialTime + IntervalTime;//实际生成时间
        }
    }

    IEnumerator CopyNewButton(float flo)
    {
        yield return new WaitForSeconds(flo);

        GameObject NewObject = Instantiate(btn, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btn.transform.parent);
        NewObject.GetComponent<MoveCockroach>().enabled = true;
    }
}
