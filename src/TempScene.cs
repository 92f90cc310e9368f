/*
 * Starts a round by clearing SpeedControl and scheduling clones of the btn template, and
 * deactivates the spawner object once SpeedControl becomes 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TempScene : MonoBehaviour
{
    public GameObject btn;

    private float InitialTime = 2f;
    private float IntervalTime = 2f;

    // Use this for initialization
    private void Start()
    {
        PlayerPrefs.SetInt("SpeedControl", 0);

        ContinueCopyButton();
    }
    
    // Update is called once per frame
    private void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 1)
        {
            GameObject.Find("Canvas/GameObject-CopyControl").SetActive(false);
        }
    }

    private void ContinueCopyButton()
    {
        // Schedules 1000 coroutines at once with delays of 2, 4, 6 and so on up to 2000 seconds,
        // which gives one clone every 2 seconds.
        for (int i = 0; i < 1000; i++)
        {
            StartCoroutine(CopyNewButton(InitialTime));
            InitialTime = InitialTime + IntervalTime;
        }
    }

    private IEnumerator CopyNewButton(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject NewObject = Instantiate(btn, new Vector2(-155, 2120), Quaternion.identity);
        NewObject.transform.SetParent(btn.transform.parent);
        // TempMove's Start then moves the clone onto its own start anchor, so the spawn position
        // given here does not last.
        NewObject.GetComponent<TempMove>().enabled = true;
    }
}
