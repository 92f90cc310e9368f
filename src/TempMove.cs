/*
 * Moves one spawned object across the canvas along a bent path between numbered anchor images, and
 * raises an on-screen counter when the object is destroyed. Start picks a start anchor, a first
 * target on the opposite side and a second target, places the object on the start, and finds a
 * turning point on the straight line to the first target. Update heads for the first target until
 * the object is lengthTurn from the start, turns once, and then heads for the second target. A
 * nonzero SpeedControl preference freezes every instance, and reaching the second target sets it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TempMove : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private int numStart;
    private int numEnd1;
    private int numEnd2;

    /// <summary>
    /// This is large enough that the single MoveTowards call in Start lands on the start anchor at
    /// once, because MoveTowards never overshoots its target.
    /// </summary>
    private float speed1 = 10000000f;
    private float speed2 = 200f;

    /// <summary>
    /// Becomes 1 after the turn, so the rotation in Update is applied only once.
    /// </summary>
    private int trigger;

    private float angleTurn;

    private Vector2 start;
    private Vector2 end1;
    private Vector2 inflexion;

    private float lengthTurn;

    private int DestroyTime = 5;
    private int time;

    private int numCount;

    // Use this for initialization
    private void Start()
    {
        // Random.Range with ints excludes the upper bound, so numStart is 1 to 24.
        numStart = Random.Range(1, 25);
        numEnd1 = End1PointNumber(numStart);
        numEnd2 = End2PointNumber(numStart, numEnd1);

        start = GameObject.Find("Canvas/Image" + numStart.ToString()).transform.position;
        end1 = GameObject.Find("Canvas/Image" + numEnd1.ToString()).transform.position;

        transform.Rotate(0, 0, AngleConfirm1(numStart, numEnd1));

        transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + (numStart).ToString()).transform.position, speed1 * Time.deltaTime);


        int intInflexionNum = Random.Range(4, 8);

        // The turning point sits 40 to 70 percent of the way across in x, and its y comes from the
        // line through start and end1, so it lies on that line. For example, with start.x 0,
        // end1.x 1000 and a draw of 5, inflexion.x is 500.
        inflexion.x = (Mathf.Max(start.x, end1.x) - Mathf.Min(start.x, end1.x)) * intInflexionNum / 10 + Mathf.Min(start.x, end1.x);
        inflexion.y = (start.y - end1.y) * inflexion.x / (start.x - end1.x) + (start.y * end1.x - end1.y * start.x) / (end1.x - start.x);

        lengthTurn = Vector2.Distance(GameObject.Find("Canvas/Image" + (numStart).ToString()).transform.position, inflexion);

        // AngleConfirm2 reads numStart, numEnd1 and numEnd2, so this call must come after those
        // are set.
        angleTurn = AngleConfirm2(GameObject.Find("Canvas/Image" + (numStart).ToString()).transform.position, inflexion, GameObject.Find("Canvas/Image" + (numEnd2).ToString()).transform.position);

    }

    private void Update()
    {
        if (PlayerPrefs.GetInt("SpeedControl") == 0)
        {
            if (trigger == 1)
            {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + (numEnd2).ToString()).transform.position, speed2 * Time.deltaTime);
            }
            else if (Vector2.Distance(GameObject.Find("Canvas/Image" + (numStart).ToString()).transform.position, transform.position) >= lengthTurn)
            {
                transform.Rotate(0, 0, angleTurn);
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + (numEnd2).ToString()).transform.position, speed2 * Time.deltaTime);
                trigger = 1;
            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + (numEnd1).ToString()).transform.position, speed2 * Time.deltaTime);
            }
        }
        else
        {
            // Moving by zero distance leaves the position unchanged, which freezes the object
            // while SpeedControl is nonzero.
            transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Canvas/Image" + (numEnd1).ToString()).transform.position, 0 * Time.deltaTime);
        }

        // Reaching end2 ends the round. Sibling index 9999 puts the result panel last, so it is
        // drawn on top.
        if (transform.position == GameObject.Find("Canvas/Image" + (numEnd2).ToString()).transform.position)
        {
            Stop();

            PlayerPrefs.SetInt("SpeedControl", 1);
            
            GameObject.Find("Canvas/PanelResult").transform.Find("ImageResult").gameObject.SetActive(true);
            GameObject.Find("Canvas/PanelResult").transform.SetSiblingIndex(9999);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Pressing halts movement and destroys the object 5 seconds later, which runs OnDestroy.
        time = DestroyTime;
        Stop();
        DestroyObject(gameObject, time);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Releasing resumes movement at 400, twice the starting speed2, and sets the animation
        // time scale to 2.
        GoOn();
        time = time + 1000;
    }

    private void OnDestroy()
    {
        // Reads the on-screen counter as an integer and writes it back one higher. int.Parse
        // throws if the text is not a number.
        numCount = int.Parse(GameObject.Find("Canvas/TextCount").GetComponent<Text>().text);
        GameObject.Find("Canvas/TextCount").GetComponent<Text>().text = (numCount + 1).ToString();
    }

    private int End1PointNumber(int num)
    {
        int point = 0;

        if (num <= 6) //左下の端ならば、End1PointNumber=右下の端のうちランダムな1点
        {
            point = Random.Range(13, 19);
        }
        else if (num <= 12) //左上の端ならば、End1PointNumber=右上の端のうちランダムな1点
        {
            point = Random.Range(19, 25);
        }
        else if (num <= 18) //右上の端ならば、End1PointNumber=左上の端のうちランダムな1点
        {
            point = Random.Range(1, 7);
        }
        else if (num <= 24) //右下の端ならば、End1PointNumber=左下の端のうちランダムな1点
        {
            point = Random.Range(7, 13);
        }

        return (point);
    }

    private int End2PointNumber(int num1, int num2)
    {
        int point = 0; //最終的に求める2つ目の移動先

        int opposite = Random.Range(0, 2); //乱数（0or1）
        // The sum is halved with integer division before RoundToInt, so the result is already
        // truncated. For example, 3 and 16 give 9.
        int middle = Mathf.RoundToInt((num1 + num2) / 2); //開始点と移動先1の"ちょうど半分"の数字（いわば経由地点の決定）

        //該当する数値を格納
        if (opposite == 0)
        {
            point = middle;
        }
        else if (opposite == 1 && middle <= 12)
        {
            // This shifts the middle by 12 into the anchor group across, so 9 becomes 21, and in
            // the next branch 21 becomes 9.
            point = middle + 12;
        }
        else if (opposite == 1 && middle > 12)
        {
            point = middle - 12;
        }

        return (point);
    }

    //Start1ToEnd1の角度を確かめるメソッド
    private float AngleConfirm1(int num1, int num2)
    {
        float angle = 0;
        float x1;
        float y1;
        float x2;
        float y2;

        x1 = GameObject.Find("Canvas/Image" + num1.ToString()).transform.position.x;
        y1 = GameObject.Find("Canvas/Image" + num1.ToString()).transform.position.y;
        x2 = GameObject.Find("Canvas/Image" + num2.ToString()).transform.position.x;
        y2 = GameObject.Find("Canvas/Image" + num2.ToString()).transform.position.y;

        // Atan gives the slope angle of the start-to-end1 line in degrees, between -90 and 90. The
        // offset is 270 for starts 1 to 6 and 19 to 24, and 90 for starts 7 to 18.
        float arctan_true = Mathf.Atan((y2 - y1) / (x2 - x1)) * 180 / 3.14159f;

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

        return (angle);
    }

    //turnで回転する角度を確かめるメソッド
    private float AngleConfirm2(Vector2 begin, Vector2 turn, Vector2 end)
    {
        float angle;
        float arctan_true1 = Mathf.Atan((turn.y - begin.y) / (turn.x - begin.x)) * 180 / 3.14159f;
        float arctan_true2 = Mathf.Atan((end.y - turn.y) / (end.x - turn.x)) * 180 / 3.14159f;

        // The result is the change in slope angle between the two legs. A half turn is added when
        // numStart is below numEnd1 and numEnd2 is at least 12, or when numStart is above numEnd1
        // and numEnd2 is at most 12. The && binds tighter than the ||.
        if (numStart < numEnd1 && numEnd2 >= 12 || numStart > numEnd1 && numEnd2 <= 12)
        {
            angle = arctan_true2 - arctan_true1 + 180;
        }
        else
        {
            angle = arctan_true2 - arctan_true1;
        }

        return (angle);
    }

    private void Stop()
    {
        // Only speed2 is zeroed. SpeedControl is left alone, so other instances keep moving.
        speed2 = 0;
    }

    private void GoOn()
    {
        GetComponentInChildren<DragonBones.UnityArmatureComponent>().animation.timeScale = 2;
        speed2 = 400;
    }
}
