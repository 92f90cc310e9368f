/*
 * Spawns tiger beetle copies. Start resets SpeedControl to 0 and starts 1000 coroutines with
 * delays of 2 to 2000 seconds, each cloning btn with MoveTigerBeetle enabled. Update deactivates
 * the copy-control object once SpeedControl reads 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene08 : MonoBehaviour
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
            StartCoroutine(CopyNewButton(InitialTime));
            InitialTime += IntervalTime;
        }
    }
    IEnumerator CopyNewButton(float flo)
    {
        yield return new WaitForSeconds(flo);
        // The copy is created at a fixed point and reparented to btn's parent; only the copy's
        // MoveTigerBeetle is switched on.
        GameObject NewObject = Instantiate(btn, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btn.transform.parent);
        NewObject.GetComponent<MoveTigerBeetle>().enabled = true;
    }

}
