/*
 * Moves a UI plane back and forth between the capital marker and one destination city, with a
 * five-second stop at each end. SetData must run before Start, because Init飞行点 reads type and
 * 航线Name to find the destination among DataManager's region lists. Each Update first checks for
 * arrival, then moves the plane if it is still flying. Each arrival pays 班次盈利 once and counts it
 * in the route's 总计盈利. When the stop ends, the ends swap and the heading is recomputed, so
 * arrivals at both ends pay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlaneController : MonoBehaviour
{
    /// <summary>
    /// Fixed ends of the route; currentStartTf and currentTargetTf swap between these two after
    /// each stop.
    /// </summary>
    Transform startTf;
    Transform targetTf;
    Transform currentStartTf;
    Transform currentTargetTf;

    string 航线Name;
    float flySpeed;
    int 班次盈利;
    bool isFlying = true;
    string type;
    /// <summary>
    /// 控制飞机只计算一次盈利
    /// </summary>
    int 控制盈利次数 = 1;
    /// <summary>
    /// 控制飞机停靠时间
    /// </summary>
    float 停靠Time = 5;
    /// <summary>
    /// list航线 and listTarget are parallel, so the route entry at index i belongs to the city
    /// transform at index i.
    /// </summary>
    List<Data航线> list航线;
    List<Transform> listTarget;
    void Start()
    {
        Init飞行点();
        currentStartTf = startTf;
        currentTargetTf = targetTf;
        PlaneDirection(currentStartTf,currentTargetTf);
    }
    void Update()
    {
        CheckPlaneFly();
        PlaneFly(currentTargetTf);
    }
    /// <summary>
    /// 初始化两点
    /// </summary>
    void Init飞行点()
    {
        // The home end of every route is the capital under the world panel; type must be one of
        // the five region names below, or list航线 stays null.
        startTf = GameObject.Find("Canvas").transform.Find("中部显示Panel").Find("世界Panel").Find("首都");
        //找到目标城市
        if (type == "亚洲")
        {
            list航线 = DataManager.Instance.list亚洲;
            listTarget = DataManager.Instance.listTarget亚洲;
        }
          
        else if (type == "欧洲")
        {
            list航线 = DataManager.Instance.list欧洲;
            listTarget = DataManager.Instance.listTarget欧洲;
        }
            
        else if (type == "非洲")
        {
            list航线 = DataManager.Instance.list非洲;
            listTarget = DataManager.Instance.listTarget非洲;
        }
            
        else if (type == "北美")
        {
            list航线 = DataManager.Instance.list北美;
            listTarget = DataManager.Instance.listTarget北美;
        }
           
        else if (type == "南美")
        {
            list航线 = DataManager.Instance.list南美;
            listTarget = DataManager.Instance.listTarget南美;
        }
           
        // No break here, so if several entries share the name the last index wins, and with no
        // match targetTf stays unset.
        for (int i = 0; i < list航线.Count; i++)
        {
            if (list航线[i].Target == 航线Name)
            {
                targetTf = listTarget[i];
            }

        }
    }
    //设置数据
    public void SetData(string targetName,string flySpeed,int 班次盈利,string type)
    {
        航线Name = targetName;
        // float.Parse throws on text that is not a number and reads the decimal separator from the
        // current culture.
        this.flySpeed = float.Parse(flySpeed);
        this.班次盈利 = 班次盈利;
        this.type = type;
    }
    public void Set航速(string flySpeed)
    {
        this.flySpeed = float.Parse(flySpeed);
    }
    public void Set班次盈利(int 班次盈利)
    {
        this.班次盈利 = 班次盈利;
    }
    /// <summary>
    /// 飞机方向
    /// </summary>
    void PlaneDirection(Transform tempStartTf, Transform tempTargetTf)
    {
        //方向向量等于目标向量减去起始向量(这就是向量减法)
        Vector3 aimLine = tempTargetTf.position - tempStartTf.position;

        //得出z轴需要转动的角度 因为是ZOY屏幕 这里的up是旋转z轴
        float angle;
        // Vector3.Angle is unsigned (0 to 180), so the x test supplies the sign: start (0,0) with
        // up (0,1) and target (1,1) gives 45, the target lies to the right, so the rotation is
        // -45, a clockwise turn.
        if (tempStartTf.position.x > tempTargetTf.position.x)
            angle = Vector3.Angle(tempStartTf.up, aimLine);
        else
            angle = -Vector3.Angle(tempStartTf.up, aimLine);
        //旋转
        transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
    void CheckPlaneFly()
    {
        // Arrival uses a 2D distance, so z is ignored; MoveTowards stops exactly on the target, so
        // this threshold is met rather than overshot.
        if (Vector2.Distance(transform.position, currentTargetTf.position) <= 0.01f)
        {
            isFlying = false;
            停靠Time -= Time.deltaTime;
            // The counter drops to 0 after paying, so later frames of the same stop skip this
            // block until the stop ends and resets it to 1.
            if (控制盈利次数 == 1)
            {
                控制盈利次数--;
                //盈利
                DataManager.Instance.list基础[0].Money += 班次盈利;
                //界面显示
                GameManager.Instance.moneyText.text = "" + DataManager.Instance.list基础[0].Money;
                //记录总计盈利
                for (int i = 0; i < list航线.Count; i++)
                {
                    Data航线 data航线 = list航线[i];
                    if (data航线.Target == 航线Name)
                    {
                        data航线.总计盈利 += 班次盈利;
                        GameManager.Instance.统计总计盈利(i, type, data航线);
                        break;
                    }
                }
                //生成飘字效果
                Instantiate(GameManager.Instance.item飘字, currentTargetTf).GetComponent<Text>().text = "+" + 班次盈利;

            }
            if (停靠Time <= 0)
            {
                isFlying = true;
                停靠Time = 5;
                控制盈利次数 = 1;
                // Arriving at the destination sends the plane home; any other arrival sends it
                // back out to the destination.
                if (currentTargetTf == targetTf)
                {
                    currentStartTf = targetTf;
                    currentTargetTf = startTf;
                }
                else
                {
                    currentStartTf = startTf;
                    currentTargetTf = targetTf;
                }
                PlaneDirection(currentStartTf, currentTargetTf);
            }
        }
    }
    void PlaneFly(Transform tempTargetTf)
    {
        if (isFlying)
        {
            // flySpeed is in world units per second; for example 2 at 60 fps moves about 0.033
            // per frame.
            transform.position = Vector2.MoveTowards(transform.position, tempTargetTf.position, Time.deltaTime * flySpeed);
        }
    }
}
