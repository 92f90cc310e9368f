using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene00 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Loads the main menu three seconds after start.
        StartCoroutine(TimeInterval(3));
    }

    // Update is called once per frame
    void Update()
    {

    }

    /**协程：跳转场景
   */
    IEnumerator TimeInterval(float flo)
    {
        yield return new WaitForSeconds(flo);
        SceneManager.LoadScene("Scenes/01Main");
    }
}
