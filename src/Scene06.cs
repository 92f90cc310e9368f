/*
 * Spawns a stream of mosquito copies. Start clears SpeedControl to 0 and schedules 1000
 * coroutines, each waiting its own delay before cloning btn under btn's parent with MoveMosquito
 * enabled. Update deactivates the copy-control object once SpeedControl reads 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene06 : MonoBehaviour
{
    public GameObject btn;
    private float InitialTime = 2, IntervalTime = 2;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("SpeedControl", 0);
        ContinueCopyButton();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 1)
        {
            GameObject.Find("Canvas/GameObject-CopyControl").SetActive(false);
        }
    }

    void ContinueCopyButton()
    {
        // Delays grow by 2 seconds per iteration: 2, 4, 6 and so on, up to 2000 seconds for the
        // last one.
        for (int i = 0; i < 1000; i++)
        {            
            StartCoroutine(CopyNewButton(InitialTime));
            InitialTime += IntervalTime;
        }
    }
    IEnumerator CopyNewButton(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject NewObject = Instantiate(btn, new Vector2(-155, 2120), Quaternion.identity);
        NewObject.transform.SetParent(btn.transform.parent);
        NewObject.GetComponent<MoveMosquito>().enabled = true;
    }

}
