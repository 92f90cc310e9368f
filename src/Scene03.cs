/*
 * Schedules insect spawns for a timed round and, when each delay runs out, turns it into a clone
 * of a template button. Start clears the shared SpeedControl flag and queues 1000 coroutines at
 * once, one for each 2-second slot. Five fixed slots instead show an info card and spawn a newly
 * introduced insect. Every regular spawn reads the score that Update copies each frame from
 * Canvas/TextCount, so the score when the wait ends, not when the spawn was queued, decides which
 * insects can appear. Once another script sets SpeedControl to 1, Update deactivates the spawner's
 * GameObject, which stops every coroutine still waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene03 : MonoBehaviour
{    
    
    /// <summary>
    /// Templates cloned for each spawn. Each must carry the component that the spawner enables on
    /// its clones (MoveCockroach for this one, and so on), or GetComponent returns null and the
    /// enable throws. Clones are parented under the template's own parent.
    /// </summary>
    public GameObject btnCockroach;              //蟑螂
    public GameObject btnBeetle;                 //甲壳虫
    public GameObject btnMosquito;               //蚊子
    public GameObject btnAnt;                    //蚂蚁
    public GameObject btnTigerBeetle;            //虎甲虫
    public GameObject btnCricket;                //蟋蟀

    /// <summary>
    /// Refreshed every frame by Update. CopyNewButton reads it after its wait, so the spawn tiers
    /// follow the live score.
    /// </summary>
    int intCurrentScore;                         //当前分数
    /// <summary>
    /// Shared by all spawn coroutines. Each one writes and then reads it with no yield in between,
    /// so concurrent spawns never see each other's value.
    /// </summary>
    int intRandom;                               //随机数
    /// <summary>
    /// Delay of the next slot, counted from Start. After the loop it has reached 2002, past the
    /// last slot at 2000.
    /// </summary>
    float InitialTime = 2f;                      //生成时间：2s，4s，6s，8s...
    float IntervalTime = 2f;                     //生成间隔

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs keeps the flag across scenes. Clearing it first stops a 1 left by an earlier
        // round from shutting the spawner down on its first Update.
        PlayerPrefs.SetInt("SpeedControl", 0);   //倒计时正常流逝0，倒计时归零1
        ContinueCopyButton();
    }

    // Update is called once per frame
    void Update()
    {
        // Throws if the label does not hold a plain integer. The value read here is what later
        // spawns use to pick their tier.
        intCurrentScore = int.Parse(GameObject.Find("Canvas/TextCount").GetComponent<Text>().text);

        if (PlayerPrefs.GetInt("SpeedControl") == 1)//当游戏倒计时结束，将停止运作
        {
            // Deactivating the object that holds this component stops its pending spawn coroutines
            // and also its own Update, so this runs once.
            GameObject.Find("Canvas/GameObject-CopyControl").SetActive(false);
        }
    }

    void ContinueCopyButton()//持续产生昆虫
    {
        // All 1000 coroutines start in this one call. Slot i fires 2 + 2i seconds after Start,
        // e.g. i = 0 at 2 s and i = 999 at 2000 s.
        for (int i = 0; i < 1000; i++)
        {
            // Slots 5, 10, 20, 50 and 100 fall at 12, 22, 42, 102 and 202 s, which is why those
            // literal delays match the regular schedule. At each of them the introduction replaces
            // the random spawn.
            if (i == 5)
            {
                StartCoroutine(CopyMosquito(12f));//固定产生蚊子
                // The introduction takes this pass's slot, so later spawns keep the 2s rhythm.
                InitialTime = InitialTime + IntervalTime;//实际生成时间
            }
            else if (i == 10)
            {
                StartCoroutine(CopyCricket(22f));//固定产生蟋蟀
                InitialTime = InitialTime + IntervalTime;//实际生成时间
            }
            else if (i == 20)
            {
                StartCoroutine(CopyBeetle(42f));//固定产生甲壳虫
                InitialTime = InitialTime + IntervalTime;//实际生成时间
            }
            else if (i == 50)
            {
                StartCoroutine(CopyAnt(102f));//固定产生蚂蚁
                InitialTime = InitialTime + IntervalTime;//实际生成时间
            }
            else if (i == 100)
            {
                // The introductions arrive in the same order in which CopyNewButton's score tiers
                // unlock these insects, but they are driven by elapsed time, not by score.
                StartCoroutine(CopyTigerBeetle(202f));//固定产生虎甲虫
                InitialTime = InitialTime + IntervalTime;//实际生成时间
            }
            else
            {
                StartCoroutine(CopyNewButton(InitialTime));//昆虫生成
                InitialTime = InitialTime + IntervalTime;//实际生成时间
            }
        }
    }

    /// <summary>
    /// Waits flo seconds, then draws a random number whose range widens with the current score and
    /// maps it onto fixed bands. Each tier adds one insect while the earlier bands keep their
    /// width.
    /// </summary>
    IEnumerator CopyNewButton(float flo)
    {
        yield return new WaitForSeconds(flo);

        #region 三次概率分支
        // Tiers: below 10 the draw is 0-30, all cockroach. Below 20 it adds mosquito (31-45),
        // below 50 cricket (46-57), below 100 beetle (58-67), below 200 ants (68-75), and after
        // that tiger beetle (76-80). The int maximum of Range is exclusive.
        if (intCurrentScore < 10)
        {
            intRandom = Random.Range(0, 31);
        }
        else if (intCurrentScore < 20)
        {
            intRandom = Random.Range(0, 46);
        }
        else if (intCurrentScore < 50)
        {
            intRandom = Random.Range(0, 58);
        }
        else if (intCurrentScore < 100)
        {
            intRandom = Random.Range(0, 68);
        }
        else if (intCurrentScore < 200)
        {
            intRandom = Random.Range(0, 76);
        }
        else
        {
            // At 200 or more each draw covers 81 values: cockroach 31/81, mosquito 15/81, cricket
            // 12/81, beetle 10/81, ant group 8/81, tiger beetle 5/81.
            intRandom = Random.Range(0, 81);
        }
        #endregion

        #region 生成判定
        // Bands are tested from the lowest up, so the order of this else-if chain must match the
        // tier ranges above.
        if (intRandom < 31)
        {
            // Spawned at a fixed point and then reparented. SetParent keeps the world position by
            // default, so the clone stays where Instantiate placed it.
            GameObject NewObject = Instantiate(btnCockroach, new Vector2(590, 1010), Quaternion.identity);
            NewObject.transform.SetParent(btnCockroach.transform.parent);
            NewObject.GetComponent<MoveCockroach>().enabled = true;
        }
        else if (intRandom < 46)
        {
            GameObject NewObject = Instantiate(btnMosquito, new Vector2(590, 1010), Quaternion.identity);
            NewObject.transform.SetParent(btnMosquito.transform.parent);
            NewObject.GetComponent<MoveMosquito>().enabled = true;
        }
        else if (intRandom < 58)
        {
            GameObject NewObject = Instantiate(btnCricket, new Vector2(590, 1010), Quaternion.identity);
            NewObject.transform.SetParent(btnCricket.transform.parent);
            NewObject.GetComponent<MoveCricket>().enabled = true;
        }
        else if (intRandom < 68)
        {
            GameObject NewObject = Instantiate(btnBeetle, new Vector2(590, 1010), Quaternion.identity);
            NewObject.transform.SetParent(btnBeetle.transform.parent);
            NewObject.GetComponent<MoveBeetle>().enabled = true;
        }
        else if (intRandom < 76)
        {
            // An ant draw spawns a group: wave 0, 1 or 2 gives 3, 4 or 5 ants, all stacked on the
            // same spawn point.
            int wave = Random.Range(0, 3);
            if (wave == 0)
            {
                GameObject NewObject = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject.transform.SetParent(btnAnt.transform.parent);
                NewObject.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject2 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject2.transform.SetParent(btnAnt.transform.parent);
                NewObject2.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject3 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject3.transform.SetParent(btnAnt.transform.parent);
                NewObject3.GetComponent<MoveAnt>().enabled = true;
            }
            else if (wave == 1)
            {
                GameObject NewObject = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject.transform.SetParent(btnAnt.transform.parent);
                NewObject.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject2 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject2.transform.SetParent(btnAnt.transform.parent);
                NewObject2.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject3 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject3.transform.SetParent(btnAnt.transform.parent);
                NewObject3.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject4 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject4.transform.SetParent(btnAnt.transform.parent);
                NewObject4.GetComponent<MoveAnt>().enabled = true;
            }
            else
            {
                GameObject NewObject = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject.transform.SetParent(btnAnt.transform.parent);
                NewObject.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject2 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject2.transform.SetParent(btnAnt.transform.parent);
                NewObject2.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject3 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject3.transform.SetParent(btnAnt.transform.parent);
                NewObject3.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject4 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject4.transform.SetParent(btnAnt.transform.parent);
                NewObject4.GetComponent<MoveAnt>().enabled = true;
                GameObject NewObject5 = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
                NewObject5.transform.SetParent(btnAnt.transform.parent);
                NewObject5.GetComponent<MoveAnt>().enabled = true;
            }
        }
        else if (intRandom < 81)
        {
            GameObject NewObject = Instantiate(btnTigerBeetle, new Vector2(590, 1010), Quaternion.identity);
            NewObject.transform.SetParent(btnTigerBeetle.transform.parent);
            NewObject.GetComponent<MoveTigerBeetle>().enabled = true;
        }
        #endregion
    }

    #region 生成特殊昆虫
    /// <summary>
    /// Each introduction fills Canvas/ImageBackground's title, description, note and picture for
    /// its insect, then spawns one of that insect. The four introductions below share this shape
    /// and differ only in their texts, sprite and template.
    /// </summary>
    IEnumerator CopyMosquito(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject.Find("Canvas/ImageBackground/TextTitle").GetComponent<Text>().text = "蚊子";
        GameObject.Find("Canvas/ImageBackground/TextContent").GetComponent<Text>().text = "蚊子体型小，速度很快，而且飞行轨迹很难以把握。";
        GameObject.Find("Canvas/ImageBackground/TextNotes").GetComponent<Text>().text = "打蚊子呀打蚊子，打不到蚊子，真生气！";
        // Resources.Load with "as Sprite" yields null when no Sprite asset has that name. A null
        // overrideSprite lets the Image fall back to its normal sprite.
        GameObject.Find("Canvas/ImageBackground/ImageInsect").GetComponent<Image>().overrideSprite = Resources.Load("积分框-蚊子", typeof(Sprite)) as Sprite;
        GameObject NewObject = Instantiate(btnMosquito, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btnMosquito.transform.parent);
        NewObject.GetComponent<MoveMosquito>().enabled = true;
    }

    IEnumerator CopyCricket(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject.Find("Canvas/ImageBackground/TextTitle").GetComponent<Text>().text = "蟋蟀";
        GameObject.Find("Canvas/ImageBackground/TextContent").GetComponent<Text>().text = "蟋蟀是跳跃能力很强的昆虫，一定要在它跳出屏幕之前抓住它！";
        GameObject.Find("Canvas/ImageBackground/TextNotes").GetComponent<Text>().text = "七月在野,八月在宇,九月在户,十月蟋蟀入我床下。";
        GameObject.Find("Canvas/ImageBackground/ImageInsect").GetComponent<Image>().overrideSprite = Resources.Load("积分框-蟋蟀", typeof(Sprite)) as Sprite;
        GameObject NewObject = Instantiate(btnCricket, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btnCricket.transform.parent);
        NewObject.GetComponent<MoveCricket>().enabled = true;
    }

    IEnumerator CopyBeetle(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject.Find("Canvas/ImageBackground/TextTitle").GetComponent<Text>().text = "甲壳虫";
        GameObject.Find("Canvas/ImageBackground/TextContent").GetComponent<Text>().text = "甲壳虫坚硬厚重的外壳让他拥有最强大的生命力，同时也限制了他的移动";
        GameObject.Find("Canvas/ImageBackground/TextNotes").GetComponent<Text>().text = "小甲虫,摔跟头, 六脚朝天真难受。";
        GameObject.Find("Canvas/ImageBackground/ImageInsect").GetComponent<Image>().overrideSprite = Resources.Load("积分框-甲虫", typeof(Sprite)) as Sprite;
        GameObject NewObject = Instantiate(btnBeetle, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btnBeetle.transform.parent);
        NewObject.GetComponent<MoveBeetle>().enabled = true;

    }

    IEnumerator CopyAnt(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject.Find("Canvas/ImageBackground/TextTitle").GetComponent<Text>().text = "蚂蚁";
        GameObject.Find("Canvas/ImageBackground/TextContent").GetComponent<Text>().text = "蚂蚁是群居性昆虫，虽然个体弱小，但会成群结队形成一股强大的力量。";
        GameObject.Find("Canvas/ImageBackground/TextNotes").GetComponent<Text>().text = "小蚂蚁，重友谊，身边全是好朋友！";
        GameObject.Find("Canvas/ImageBackground/ImageInsect").GetComponent<Image>().overrideSprite = Resources.Load("积分框-蚂蚁", typeof(Sprite)) as Sprite;
        // Unlike a random ant draw, the introduction spawns a single ant.
        GameObject NewObject = Instantiate(btnAnt, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btnAnt.transform.parent);
        NewObject.GetComponent<MoveAnt>().enabled = true;
    }

    IEnumerator CopyTigerBeetle(float flo)
    {
        yield return new WaitForSeconds(flo);
        GameObject.Find("Canvas/ImageBackground/TextTitle").GetComponent<Text>().text = "虎甲虫";
        GameObject.Find("Canvas/ImageBackground/TextContent").GetComponent<Text>().text = "根据科学测试，虎甲虫是陆地上爬行速度最快的昆虫，每秒钟可以移动体长的171倍。";
        GameObject.Find("Canvas/ImageBackground/TextNotes").GetComponent<Text>().text = "嗖……哪去了？";
        GameObject.Find("Canvas/ImageBackground/ImageInsect").GetComponent<Image>().overrideSprite = Resources.Load("积分框-虎甲虫", typeof(Sprite)) as Sprite;
        GameObject NewObject = Instantiate(btnTigerBeetle, new Vector2(590, 1010), Quaternion.identity);
        NewObject.transform.SetParent(btnTigerBeetle.transform.parent);
        NewObject.GetComponent<MoveTigerBeetle>().enabled = true;
    }
    #endregion
}
