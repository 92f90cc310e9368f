/*
 * Carries one insect from a random edge point to a point in the opposite group and lets a pointer
 * hold remove it. Start chooses both points, turns the sprite along the line and jumps to the
 * first. Update advances toward the second while the SpeedControl pref reads 0; arriving writes 1
 * there, which halts every mover that checks the pref. Pressing zeroes speed2, shows the draining
 * bar and queues the destroy; releasing gives speed back, and OnDestroy raises the
 * Canvas/TextCount number by one.
 */
using UnityEngine;
using UnityEngine.UI;
using DragonBones;
using UnityEngine.EventSystems;


/// <summary>
/// Beetle, whose shell makes it the toughest and slowest: the longest hold and the lowest speed on the
/// straight line from a start edge point to the opposite group's edge point.
/// </summary>
public class MoveBeetle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    int numStart;//开始点
    int numEnd;//结束点
    int numCount;
    /// <summary>
    /// Multiplied by deltaTime it still dwarfs any on-screen distance, so one MoveTowards call in
    /// Start places the beetle on its start point.
    /// </summary>
    private float speed1 = 10000000;
    /// <summary>
    /// Units per second. Stop zeroes it and GoOn restores it with the literal 150, so keep the two
    /// equal.
    /// </summary>
    private float speed2 = 150;

    /// <summary>
    /// The bar starts at 60 and loses 0.3 per fixed step, emptying in 200 steps, or 4 s at the
    /// default step, matching this delay.
    /// </summary>
    private int DestroyTime = 4;
    private float ImageLength = 60;

    void Start()
    {
        // Range excludes its upper bound, so this gives points 1 to 24.
        numStart = Random.Range(1, 25);
        numEnd = EndPointNumber(numStart);
        transform.Rotate(0, 0, AngleConfirm(numStart, numEnd));
        transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position, speed1 * Time.deltaTime);
        transform.Find("AudioSource").GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 0)
        {
            transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numEnd.ToString()).transform.position, speed2 * Time.deltaTime);
        }
        else
        {
            transform.Find("AudioSource").GetComponent<AudioSource>().Stop();
        }

        // Once the last step reaches the end point, MoveTowards returns that point exactly, so
        // this test holds. This class never sets the pref back to 0.
        if (transform.position == GameObject.Find("Canvas/Image" + numEnd.ToString()).transform.position)
        {
            Stop();
            PlayerPrefs.SetInt("SpeedControl", 1);
        }
    }

    void FixedUpdate()
    {
        // Once shown, the bar is never hidden again, so it shrinks every fixed step until the
        // object is destroyed.
        if (GetComponentInChildren<Image>().enabled == true)
        {
            ImageLength -= 0.3f;
            GetComponentInChildren<Image>().rectTransform.sizeDelta = new Vector2(ImageLength, 6f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Stop();
        // Releasing does not cancel this; the beetle is removed 4 s after the press, however long
        // the hold lasts.
        Destroy(gameObject, DestroyTime);
        GetComponentInChildren<Image>().enabled = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GoOn();
    }

    void OnDestroy()
    {
        numCount = int.Parse(GameObject.Find("Canvas/TextCount").GetComponent<Text>().text);
        GameObject.Find("Canvas/TextCount").GetComponent<Text>().text = (numCount + 1).ToString();
    }

    /// <summary>
    /// 1-6 go to 13-18, 7-12 to 19-24, 13-18 to 1-6 and 19-24 to 7-12; any other number gives 0.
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

    private float AngleConfirm(int num1, int num2)
    {
        float angle = 0;
        float ax = GameObject.Find("Canvas/Image" + num1.ToString()).transform.position.x;
        float ay = GameObject.Find("Canvas/Image" + num1.ToString()).transform.position.y;
        float bx = GameObject.Find("Canvas/Image" + num2.ToString()).transform.position.x;
        float by = GameObject.Find("Canvas/Image" + num2.ToString()).transform.position.y;
        float arctan_true = 0;
        // Atan covers only -90 to 90 degrees, so the branch below adds the lost half-turn by start
        // group. Example: start (1080,1060), end (0,100): atan(-960/-1080) ≈ 41.6, and a start in
        // 13-18 adds 90, giving 131.6.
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
        GetComponentInChildren<UnityArmatureComponent>().animation.timeScale = 2;
        speed2 = 150;
    }
}
