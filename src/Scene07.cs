/*
 * Spawns ant copies in waves. Start clears SpeedControl to 0, then plans 1000 waves two seconds
 * apart, each made of three to five coroutines that wait the same delay and clone btn at a fixed
 * point with MoveAnt enabled. Update deactivates the copy-control object once SpeedControl reads
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene07 : MonoBehaviour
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
        for (int i = 0; i < 1000; i++)
        {
            // The integer overload excludes the upper bound, so wave is 0, 1 or 2, giving waves of
            // 3, 4 or 5 ants.
            int wave = UnityEngine.Random.Range(0, 3);
            Debug.Log(wave);
            // Every coroutine of one wave gets the same InitialTime, so its ants appear together;
            // the first wave comes at 2 seconds.
            if (wave == 0)
            {
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
            }
             else if (wave == 1)
            {
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
            }
            else if (wave == 2)
            {
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
                StartCoroutine(CopyNewButton(InitialTime));
            }
            // The delay advances once per wave, not per ant, so wave i starts at 2 + 2i seconds;
            // the last one (i = 999) starts at 2000 seconds.
            InitialTime += IntervalTime;
        }
    }
    IEnumerator CopyNewButton(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject NewObject = Instantiate(btn,new Vector2(590,1010), Quaternion.identity);
        // Parenting under btn's parent puts each copy in the same UI hierarchy as the template.
        NewObject.transform.SetParent(btn.transform.parent);
        NewObject.GetComponent<MoveAnt>().enabled = true;
    }

}
