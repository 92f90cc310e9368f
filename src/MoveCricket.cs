/*
 * Moves one animated sprite from a random numbered canvas point to a point in the group twelve
 * numbers away, pausing at two waypoints on the straight line between them. Start picks the
 * points, computes the waypoints with ConfirmPoint and turns the sprite with AngleConfirm. Update
 * then walks it leg by leg, switching DragonBones animations and a child AudioSource. Pressing it
 * halts movement, shows a shrinking bar and destroys it after three seconds, and its destruction
 * bumps the on-screen counter. Movement depends on the shared PlayerPrefs key SpeedControl, which
 * any arrival at an end point sets to 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using DragonBones;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MoveCricket : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    int numStart;//开始点
    int numEnd;//结束点
    int numCount;
    private Vector2 vStart;
    private Vector2 vEnd;
    private Vector2 vPoint1;
    private Vector2 vPoint2;
    /// <summary>
    /// Large enough that the single MoveTowards step in Start puts the sprite on its start point in
    /// one frame.
    /// </summary>
    private float speed1 = 10000000;
    /// <summary>
    /// Walking speed in canvas units per second; Stop sets it to 0 and GoOn restores 1500, so the
    /// sprite stays still while it is 0.
    /// </summary>
    private float speed2 = 1500;
    /// <summary>
    /// Counts Update frames spent standing at vPoint1; P2 does the same at vPoint2.
    /// </summary>
    private int P1;
    private int P2;
    /// <summary>
    /// Seconds between a press and destruction; it also sets how long the bar in FixedUpdate takes
    /// to shrink.
    /// </summary>
    private int DestroyTime = 3;
    private int time;
    /// <summary>
    /// Starting width of the child Image bar, which shrinks each fixed step after a press.
    /// </summary>
    private float ImageLength = 110;

    void Start()
    {
        // Random.Range with ints excludes the upper bound, so the start is 1 to 24, and the
        // objects Canvas/Image1 to Canvas/Image24 must exist for the lookups below.
        numStart = Random.Range(1, 25);
        numEnd = EndPointNumber(numStart);
        vStart = GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position;
        vEnd = GameObject.Find("Canvas/Image" + numEnd.ToString()).transform.position;
        ConfirmPoint();
        Debug.Log("Start=" + vStart);
        Debug.Log("End=" + vEnd);
        Debug.Log("P1=" + vPoint1);
        Debug.Log("P2=" + vPoint2);
        // AngleConfirm reads the two image positions rather than this transform, so the rotation
        // does not depend on where the sprite was placed before the snap below.
        transform.Rotate(0, 0, AngleConfirm(numStart, numEnd));
        transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position, speed1 * Time.deltaTime);
    }

    void Update()
    {
        // Any SpeedControl value other than 0 freezes and silences the sprite. The branches below
        // choose the current leg by comparing only the x coordinate with the waypoints;
        // MoveTowards lands exactly on its target, so the equality branches fire on the frame the
        // sprite arrives.
        if (PlayerPrefs.GetInt("SpeedControl") == 0)
        {
            // On the first frame after Start the sprite sits exactly on vStart, so it takes its
            // first step toward vPoint1 here.
            if (transform.position.x == vStart.x)
            {
                transform.position = Vector2.MoveTowards(transform.position, vPoint1, speed2 * Time.deltaTime);//调整速度保证图片能够到达数组中的下一个点
            }
            else if (transform.position.x > Mathf.Min(vStart.x, vPoint1.x) && transform.position.x < Mathf.Max(vStart.x, vPoint1.x))
            {
                transform.position = Vector2.MoveTowards(transform.position, vPoint1, speed2 * Time.deltaTime);//调整速度保证图片能够到达数组中的下一个点
                // The check keeps Play from restarting the looped Jump animation on every frame.
                if (GetComponentInChildren<UnityArmatureComponent>().animation.lastAnimationName != "Jump")
                {
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Jump", -1);
                }
            }
            else if (transform.position.x == vPoint1.x)
            {
                // Only the first frame at the waypoint starts the sound and the Stand animation,
                // because Stand then stays the last animation played.
                if (GetComponentInChildren<UnityArmatureComponent>().animation.lastAnimationName != "Stand")
                {
                    transform.Find("AudioSource").GetComponent<AudioSource>().Play();
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Stand", -1);
                }
                P1 += 1;
                // The pause is counted in frames, not seconds: 50 frames is about 0.8 s at 60 fps.
                // The first step off vPoint1 moves x into the next range, so later frames take the
                // following branch.
                if (P1 >= 50)
                {
                    transform.position = Vector2.MoveTowards(transform.position, vPoint2, speed2 * Time.deltaTime);//调整速度保证图片能够到达数组中的下一个点
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Jump", -1);
                    transform.Find("AudioSource").GetComponent<AudioSource>().Stop();
                }
            }
            else if (transform.position.x > Mathf.Min(vPoint1.x, vPoint2.x) && transform.position.x < Mathf.Max(vPoint1.x, vPoint2.x))
            {
                transform.position = Vector2.MoveTowards(transform.position, vPoint2, speed2 * Time.deltaTime);//调整速度保证图片能够到达数组中的下一个点
                if (GetComponentInChildren<UnityArmatureComponent>().animation.lastAnimationName != "Jump")
                {
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Jump", -1);
                }
            }
            else if (transform.position.x == vPoint2.x)
            {
                // Same arrival handling as at vPoint1, using P2 and heading for vEnd afterwards.
                if (GetComponentInChildren<UnityArmatureComponent>().animation.lastAnimationName != "Stand")
                {
                    transform.Find("AudioSource").GetComponent<AudioSource>().Play();
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Stand", -1);
                }
                P2 += 1;
                if (P2 >= 50)
                {
                    transform.position = Vector2.MoveTowards(transform.position, vEnd, speed2 * Time.deltaTime);
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Jump", -1);
                    transform.Find("AudioSource").GetComponent<AudioSource>().Stop();
                }
            }
            else if (transform.position.x > Mathf.Min(vPoint2.x, vEnd.x) && transform.position.x < Mathf.Max(vPoint2.x, vEnd.x))
            {
                transform.position = Vector2.MoveTowards(transform.position, vEnd, speed2 * Time.deltaTime);
                if (GetComponentInChildren<UnityArmatureComponent>().animation.lastAnimationName != "Jump")
                {
                    GetComponentInChildren<UnityArmatureComponent>().animation.Play("Jump", -1);
                }
            }

        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numEnd.ToString()).transform.position, 0 * Time.deltaTime);
            transform.Find("AudioSource").GetComponent<AudioSource>().Stop();
        }

        // Reaching the end image stops this sprite and writes 1 to SpeedControl, so every mover
        // that reads the key stops on its next Update.
        if (transform.position == GameObject.Find("Canvas/Image" + numEnd.ToString()).transform.position)
        {
            Stop();
            PlayerPrefs.SetInt("SpeedControl", 1);
        }
    }

    void FixedUpdate()
    {
        // The bar stays hidden until a press enables it. At a 0.02 s fixed step the 3 s delay is
        // 150 steps, and 150 × 0.733 ≈ 110, so the width reaches about zero as the object is
        // destroyed.
        if (GetComponentInChildren<Image>().enabled == true)
        {
            ImageLength -= 0.733f;
            GetComponentInChildren<Image>().rectTransform.sizeDelta = new Vector2(ImageLength, 10f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A press halts movement and schedules destruction DestroyTime seconds later; a release
        // resumes movement through GoOn but does not cancel that destruction.
        time = DestroyTime;
        Stop();
        Destroy(gameObject, time);
        GetComponentInChildren<Image>().enabled = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GoOn();
        time = time + 1000;
    }

    void OnDestroy()
    {
        // Each destroyed sprite adds one to the TextCount label; the label must hold integer text,
        // or int.Parse throws.
        numCount = int.Parse(GameObject.Find("Canvas/TextCount").GetComponent<Text>().text);
        GameObject.Find("Canvas/TextCount").GetComponent<Text>().text = (numCount + 1).ToString();
    }

    /// <summary>
    /// Maps a start number to a random end in the block of six that lies twelve numbers away,
    /// wrapping past 24: 1–6 → 13–18, 7–12 → 19–24, 13–18 → 1–6, 19–24 → 7–12. A number outside
    /// 1–24 returns 0.
    /// </summary>
    private int EndPointNumber(int num)
    {
        int point = 0;
        if (num <= 6)
        {
            point = Random.Range(13, 19);
        }
        else if (num <= 12)
        {
            point = Random.Range(19, 25);
        }
        else if (num <= 18)
        {
            point = Random.Range(1, 7);
        }
        else if (num <= 24)
        {
            point = Random.Range(7, 13);
        }
        return point;
    }

    /// <summary>
    /// Returns the z rotation in degrees from the slope between the two images. Atan gives −90 to
    /// 90, so the start block supplies the offset: +270 for 1–6 and 19–24, +90 for 7–18. Example: a
    /// slope of 1 gives 45, and start 3 yields 315.
    /// </summary>
    private float AngleConfirm(int num1, int num2)
    {
        float angle = 0;
        float ax = GameObject.Find("Canvas/Image" + num1.ToString()).transform.position.x;
        float ay = GameObject.Find("Canvas/Image" + num1.ToString()).transform.position.y;
        float bx = GameObject.Find("Canvas/Image" + num2.ToString()).transform.position.x;
        float by = GameObject.Find("Canvas/Image" + num2.ToString()).transform.position.y;
        float arctan_true = 0;
        arctan_true = Mathf.Atan((by - ay) / (bx - ax)) * 180 / 3.14159f;
        if (num1 <= 6)
        {
            angle = arctan_true + 270;
        }
        else if (num1 <= 12)
        {
            angle = arctan_true + 90;
        }
        else if (num1 <= 18)
        {
            angle = arctan_true + 90;
        }
        else if (num1 <= 24)
        {
            angle = arctan_true + 270;
        }

        return angle;
    }

    private void Stop()
    {
        speed2 = 0;
    }

    private void GoOn()
    {
        // Sets the armature playback rate to 2 on every release.
        GetComponentInChildren<UnityArmatureComponent>().animation.timeScale = 2;
        speed2 = 1500;
    }

    /// <summary>
    /// Places the waypoints at 35% and 70% of the x span, measured from vStart when it is on the
    /// left and from vEnd when it is on the right, so vPoint1 is reached first. Each y then comes
    /// from the line through vStart and vEnd. Example: start (0,0) and end (100,200) give vPoint1
    /// (35,70) and vPoint2 (70,140).
    /// </summary>
    private void ConfirmPoint()
    {
        float k1 = 0.35f;
        float k2 = 0.7f;

        if (vStart.x > vEnd.x)
        {
            vPoint1.x = Mathf.RoundToInt((vStart.x - vEnd.x) * k2 + vEnd.x);
            vPoint2.x = Mathf.RoundToInt((vStart.x - vEnd.x) * k1 + vEnd.x);
        }
        else if (vStart.x < vEnd.x)
        {
            vPoint1.x = Mathf.RoundToInt((vEnd.x - vStart.x) * k1 + vStart.x);
            vPoint2.x = Mathf.RoundToInt((vEnd.x - vStart.x) * k2 + vStart.x);
        }

        vPoint1.y = Mathf.RoundToInt((vStart.y - vEnd.y) * vPoint1.x / (vStart.x - vEnd.x) + (vStart.y * vEnd.x - vEnd.y * vStart.x) / (vEnd.x - vStart.x));
        vPoint2.y = Mathf.RoundToInt((vStart.y - vEnd.y) * vPoint2.x / (vStart.x - vEnd.x) + (vStart.y * vEnd.x - vEnd.y * vStart.x) / (vEnd.x - vStart.x));
    }

    /// <summary>
    /// After waiting flo seconds, takes one MoveTowards step toward vPoint2 at the current speed2;
    /// Point2MoveToEnd does the same toward vEnd.
    /// </summary>
    IEnumerator Point1MoveToPoint2(float flo)
    {
        yield return new WaitForSeconds(flo);
        transform.position = Vector2.MoveTowards(transform.position, vPoint2, speed2 * Time.deltaTime);
    }

    IEnumerator Point2MoveToEnd(float flo)
    {
        yield return new WaitForSeconds(flo);
        transform.position = Vector2.MoveTowards(transform.position, vEnd, speed2 * Time.deltaTime);
    }
}
