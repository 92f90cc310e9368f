/*
 * Flies a sprite from a random numbered canvas point toward a second point twelve numbers away,
 * then turns once partway and heads for a third point chosen by End2PointNumber. Start picks the
 * three points, the turn position on the first line, the distance to it and the turn angle. Update
 * changes course once the sprite has travelled that far and uses trigger so the turn happens only
 * once. A press stops it and destroys it almost at once, adding one to the on-screen counter. Like
 * the other movers, it freezes while SpeedControl is not 0 and sets the key to 1 on arrival.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoveMosquito : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    int numStart;//开始点
    int numEnd1;//结束点
    int numEnd2;
    /// <summary>
    /// Becomes 1 after the turn; from then on Update heads only for numEnd2.
    /// </summary>
    int trigger;
    private Vector2 start;
    private Vector2 end1;
    private Vector2 inflexion;
    float angleTurn;
    private float lengthTurn;
    private float speed1 = 10000000;
    private float speed2 = 800;
    int numCount;
    float time;

    /// <summary>
    /// Only 0.02 s, so a press removes the mosquito after about one fixed step.
    /// </summary>
    private float DestroyTime = 0.02f;
    private float ImageLength = 100;

    void Start()
    {
        numStart = Random.Range(1, 25);
        numEnd1 = End1PointNumber(numStart);
        numEnd2 = End2PointNumber(numStart, numEnd1);
        start = GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position;
        end1 = GameObject.Find("Canvas/Image" + numEnd1.ToString()).transform.position;
        transform.Rotate(0, 0, AngleConfirm1(numStart, numEnd1));
        transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position, speed1 * Time.deltaTime);
        // intInflexionNum is 4 to 7, so the turn happens between 40% and 70% of the x span between
        // start and end1.
        int intInflexionNum = Random.Range(4, 8);
        // The fraction is measured from whichever of start and end1 has the smaller x, so when
        // start is on the right the turn comes 30% to 60% of the way along. The y value lies on
        // the line through start and end1. Example: start (0,0), end1 (100,50) and intInflexionNum
        // 4 give inflexion (40,20).
        inflexion.x = (Mathf.Max(start.x, end1.x) - Mathf.Min(start.x, end1.x)) * intInflexionNum / 10 + Mathf.Min(start.x, end1.x);
        inflexion.y = (start.y - end1.y) * inflexion.x / (start.x - end1.x) + (start.y * end1.x - end1.y * start.x) / (end1.x - start.x);
        // The distance is measured from the start image, so Update finds the turn by comparing
        // distance travelled instead of testing exact coordinates.
        lengthTurn = Vector2.Distance(GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position, inflexion);
        angleTurn = AngleConfirm2(GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position, inflexion, GameObject.Find("Canvas/Image" + numEnd2.ToString()).transform.position);
        transform.Find("AudioSource").GetComponent<AudioSource>().Play();
    }


    void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 0)
        {
            if (trigger == 1)
            {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numEnd2.ToString()).transform.position, speed2 * Time.deltaTime);
            }
            else if (Vector2.Distance(GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position, transform.position) >= lengthTurn)
            {
                // Once the sprite is lengthTurn or more from its start, it rotates by angleTurn
                // and heads for numEnd2 in the same frame; setting trigger keeps it from rotating
                // again.
                transform.Rotate(0, 0, angleTurn);
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numEnd2.ToString()).transform.position, speed2 * Time.deltaTime);
                trigger = 1;
            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numEnd1.ToString()).transform.position, speed2 * Time.deltaTime);
            }
        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + numEnd1.ToString()).transform.position, 0 * Time.deltaTime);
            transform.Find("AudioSource").GetComponent<AudioSource>().Stop();
        }

        // Arrival is tested against numEnd2, so the flight ends there and sets SpeedControl to 1
        // for every mover.
        if (transform.position == GameObject.Find("Canvas/Image" + numEnd2.ToString()).transform.position)
        {
            Stop();
            PlayerPrefs.SetInt("SpeedControl", 1);
        }
    }

    void FixedUpdate()
    {
        if (GetComponentInChildren<Image>().enabled == true)
        {
            // The bar starts 100 wide and loses 100 per fixed step, so it is gone after one step,
            // in line with the 0.02 s destruction delay.
            ImageLength -= 100f;
            GetComponentInChildren<Image>().rectTransform.sizeDelta = new Vector2(ImageLength, 10f);
        }
    }

    //Destroy(this.gameObject):是指删除给定的游戏物体。这里单击执行Destroy命令删除物体



    public void OnPointerDown(PointerEventData eventData)
    {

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
        numCount = int.Parse(GameObject.Find("Canvas/TextCount").GetComponent<Text>().text);
        GameObject.Find("Canvas/TextCount").GetComponent<Text>().text = (numCount + 1).ToString();
    }

    private int End1PointNumber(int num)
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
    /// Averages the two point numbers with integer division, because (num1 + num2) / 2 is computed
    /// on ints before RoundToInt. With even odds it keeps that middle or shifts it by 12 into the
    /// other half. Example: 3 and 15 give middle 9, so the result is 9 or 21.
    /// </summary>
    private int End2PointNumber(int num1, int num2)
    {
        int point = 0;
        int opposite = Random.Range(0, 2);
        int middle = Mathf.RoundToInt((num1 + num2) / 2);
        if (opposite == 0)
        {
            point = middle;
        }
        else if (opposite == 1 && middle <= 12)
        {
            point = middle + 12;
        }
        else if (opposite == 1 && middle > 12)
        {
            point = middle - 12;
        }
        return point;
    }

    private float AngleConfirm1(int num1, int num2)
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

    /// <summary>
    /// The turn is the difference between the angles of the two legs, each taken from Atan in
    /// degrees. An extra 180 applies when start &lt; end1 and end2 is 12 or more, or when start
    /// &gt; end1 and end2 is 12 or less. Example: legs at 30 and −20 degrees give −50, or 130 with
    /// the extra 180.
    /// </summary>
    private float AngleConfirm2(Vector2 begin, Vector2 turn, Vector2 end)
    {
        float arctan_true1 = Mathf.Atan((turn.y - begin.y) / (turn.x - begin.x)) * 180 / 3.14159f;
        float arctan_true2 = Mathf.Atan((end.y - turn.y) / (end.x - turn.x)) * 180 / 3.14159f;
        float angle;

        if ((numStart < numEnd1 && numEnd2 >= 12) || (numStart > numEnd1 && numEnd2 <= 12))
        {
            angle = arctan_true2 - arctan_true1 + 180;
        }
        else
        {
            angle = arctan_true2 - arctan_true1;
        }

        return angle;
    }
    private void Stop()
    {
        speed2 = 0;
    }

    private void GoOn()
    {
        speed2 = 800;
    }
}
