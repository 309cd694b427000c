/*
 * Builds and drives one card per route: it derives ticket prices and unlock costs from each
 * target's distance to startTf, fills the cards, and handles coin or star purchases of speed, seat
 * and decor levels and of route unlocks. Callers pass parallel lists (route data, targets, base
 * prices, card objects) that share one index per route. A purchase deducts from
 * DataManager.Instance.list基础[0], raises the level, refreshes the card and pushes the new speed or
 * per-trip profit to the matching running plane. An unlock spawns a plane through 航线Add.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ToolManager : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned by 航线Add for each newly unlocked route; it must carry a PlaneController,
    /// since SetData is called on it right away.
    /// </summary>
    public GameObject planeItem;
    /// <summary>
    /// Origin for every distance used in prices and unlock costs, and the parent under which new
    /// planes are created.
    /// </summary>
    public Transform startTf;
    /// <summary>
    /// Coin cost of an upgrade is the current level × 10000, so going from level 7 to 8 costs 70000
    /// coins; the star cost is the level alone, 7 stars.
    /// </summary>
    private int 金币升级系数 = 10000;
    /// <summary>
    /// Coins per unit of distance to unlock a route: a target 2.5 units from startTf costs
    /// (int)(2.5 × 1000000) = 2500000 coins.
    /// </summary>
    private int 金币解锁系数 = 1000000;
    /// <summary>
    /// Stars per unit of distance to unlock a route: the same 2.5-unit target costs (int)(2.5 ×
    /// 500) = 1250 stars.
    /// </summary>
    private int 星星解锁系数 = 500;

    /// <summary>
    /// 初始化票价
    /// </summary>
    public void Init票价(List<Transform> listTarget, List<int> list票价)
    {
        // Appends instead of resetting, so base price i lines up with listTarget[i] only when
        // list票价 starts empty. Base price is distance × 100, truncated: 3.456 units gives 345.
        for (int i = 0; i < listTarget.Count; i++)
        {
            int dis = (int)(Vector2.Distance(startTf.position, listTarget[i].position) * 100);
            list票价.Add(dis);
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public void Init界面(List<Data航线> list航线, List<GameObject> listGo, List<int> list票价, GameObject 航线Item, Transform gridTf, List<Transform> listTarget)
    {
        // Cards are appended to listGo in list航线 order; every later call finds a route's card by
        // that same index.
        for (int i = 0; i < list航线.Count; i++)
        {
            GameObject item = Instantiate(航线Item, gridTf);
            Data航线 data = list航线[i];
            item.name = data.Target;
            item.transform.Find("Target").GetComponent<Text>().text = data.Target;
            // The price includes the cabin bonus (Get票价), as after a cabin upgrade.
            int 票价 = Get票价(i, list航线, list票价, listTarget);
            item.transform.Find("票价").GetComponent<Text>().text = "票价:" + 票价;
            // Per-trip profit is price × (100 + seat level), the same seat count the card shows:
            // price 230 at seat level 5 gives 230 × 105 = 24150.
            item.transform.Find("班次盈利").GetComponent<Text>().text = "班次盈利:" + (票价 * (data.Level座位 + 100));
            item.transform.Find("总计盈利").GetComponent<Text>().text = "总计盈利:" + data.总计盈利;

            item.transform.Find("航速Panel").Find("航速").GetComponent<Text>().text = "航速:" + 返回航速信息(data.Level航速);
            // Shown costs are for the next step from the current level; at level 0 both the coin
            // and the star cost read 0.
            item.transform.Find("航速Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level航速);
            item.transform.Find("航速Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + data.Level航速;

            item.transform.Find("座位Panel").Find("座位").GetComponent<Text>().text = "座位:" + (100 + data.Level座位);
            item.transform.Find("座位Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level座位);
            item.transform.Find("座位Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + (data.Level座位);

            item.transform.Find("装修Panel").Find("装修").GetComponent<Text>().text = "装修:LV" + (data.Level装修);
            item.transform.Find("装修Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level装修);
            item.transform.Find("装修Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + (data.Level装修);

            item.transform.Find("解锁Panel").Find("Text").GetComponent<Text>().text = data.Target;
            // Uses the same formulas that 金币解锁逻辑 and 星星解锁逻辑 recompute at purchase time, so the
            // label matches the charge while startTf and the target stay where they are.
            int needMoney解锁 = (int)(GetDistance(i, listTarget) * 金币解锁系数);
            item.transform.Find("解锁Panel").Find("金币解锁Button").Find("Text").GetComponent<Text>().text = "需:" + needMoney解锁 + "金币";
            int needStar解锁 = (int)(GetDistance(i, listTarget) * 星星解锁系数);
            item.transform.Find("解锁Panel").Find("星星解锁Button").Find("Text").GetComponent<Text>().text = "需:" + needStar解锁 + "星星";

            // Level 100 is the cap: reaching it hides both upgrade buttons of that panel. The
            // upgrade methods do not check the cap themselves, so the hidden buttons are what
            // stops further purchases.
            if (data.Level航速 >= 100)
            {
                item.transform.Find("航速Panel").Find("金币升级Button").gameObject.SetActive(false);
                item.transform.Find("航速Panel").Find("星星升级Button").gameObject.SetActive(false);
            }
            if (data.Level座位 >= 100)
            {
                item.transform.Find("座位Panel").Find("金币升级Button").gameObject.SetActive(false);
                item.transform.Find("座位Panel").Find("星星升级Button").gameObject.SetActive(false);
            }
            if (data.Level装修 >= 100)
            {
                item.transform.Find("装修Panel").Find("金币升级Button").gameObject.SetActive(false);
                item.transform.Find("装修Panel").Find("星星升级Button").gameObject.SetActive(false);
            }
            // Already unlocked routes hide the unlock overlay; locked ones keep it over the card.
            if (data.是否解锁)
            {
                item.transform.Find("解锁Panel").gameObject.SetActive(false);
            }
            listGo.Add(item);
        }
    }

    /// <summary>
    /// 金币升级逻辑
    /// </summary>
    public void 金币升级逻辑(int index, List<Data航线> list航线, string type, List<GameObject> listGo, List<int> list初始票价, List<Transform> listTarget)
    {
        // The balance is read once for the check; the deduction below writes straight to the
        // shared record in DataManager.
        int myMoney = DataManager.Instance.list基础[0].Money;
        Data航线 data = list航线[index];
        // Stays 0 if type is none of the three names; then nothing is charged or raised, but the
        // upgrade sound still plays.
        int needMoney = 0;
        if (type == "航速")
        {
            needMoney = data.Level航速 * 金币升级系数;
        }
        if (type == "座位")
        {
            needMoney = data.Level座位 * 金币升级系数;
        }
        if (type == "装修")
        {
            needMoney = data.Level装修 * 金币升级系数;
        }
        // Cost comes from the level before the increment, so the label refresh below shows the
        // price of the following step.
        if (myMoney >= needMoney)
        {
            DataManager.Instance.list基础[0].Money -= needMoney;
            if (type == "航速")
            {
                data.Level航速++;
            }
            if (type == "座位")
            {
                data.Level座位++;
            }
            if (type == "装修")
            {
                data.Level装修++;
            }
            GameManager.Instance.moneyText.text = "" + DataManager.Instance.list基础[0].Money;

            if (type == "航速")
            {
                listGo[index].transform.Find("航速Panel").Find("航速").GetComponent<Text>().text = "航速:" + 返回航速信息(data.Level航速);
                listGo[index].transform.Find("航速Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level航速);
                listGo[index].transform.Find("航速Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + data.Level航速;

                // Finds the running copy of this route by Target. 航线Add appends to DataManager's
                // list and GameManager's plane list together, so index i names the same route in
                // both. Only the first match is updated. While the route is locked there is no
                // running entry, so only the card changes.
                for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
                {
                    Data航线运行中 航线运行中 = DataManager.Instance.list航线运行中[i];
                    if (航线运行中.Target == data.Target)
                    {
                        航线运行中.Speed = "" + 返回航速(data.Level航速);
                        GameManager.Instance.list航线运行中[i].GetComponent<PlaneController>().Set航速(航线运行中.Speed);
                        break;
                    }
                }
            }
            else if (type == "座位")
            {
                listGo[index].transform.Find("座位Panel").Find("座位").GetComponent<Text>().text = "座位:" + (100 + data.Level座位);
                listGo[index].transform.Find("座位Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level座位);
                listGo[index].transform.Find("座位Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + (data.Level座位);

                // A seat upgrade leaves the price unchanged and only raises the seat multiplier in
                // the profit.
                int 票价 = Get票价(index, list航线, list初始票价, listTarget);
                listGo[index].transform.Find("班次盈利").GetComponent<Text>().text = "班次盈利:" + (票价 * (data.Level座位 + 100));
                for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
                {
                    Data航线运行中 航线运行中 = DataManager.Instance.list航线运行中[i];
                    if (航线运行中.Target == data.Target)
                    {
                        航线运行中.班次盈利 = 票价 * (data.Level座位 + 100);
                        GameManager.Instance.list航线运行中[i].GetComponent<PlaneController>().Set班次盈利(航线运行中.班次盈利);
                        break;
                    }
                }
            }
            else if (type == "装修")
            {
                listGo[index].transform.Find("装修Panel").Find("装修").GetComponent<Text>().text = "装修:" + data.Level装修;
                listGo[index].transform.Find("装修Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level装修);
                listGo[index].transform.Find("装修Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + (data.Level装修);

                // The decor level feeds Get票价 directly, so both the price label and the profit
                // change.
                int 票价 = Get票价(index, list航线, list初始票价, listTarget);
                listGo[index].transform.Find("票价").GetComponent<Text>().text = "票价:" + 票价;
                listGo[index].transform.Find("班次盈利").GetComponent<Text>().text = "班次盈利:" + (票价 * (data.Level座位 + 100));
                for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
                {
                    Data航线运行中 航线运行中 = DataManager.Instance.list航线运行中[i];
                    if (航线运行中.Target == data.Target)
                    {
                        航线运行中.班次盈利 = 票价 * (data.Level座位 + 100);
                        GameManager.Instance.list航线运行中[i].GetComponent<PlaneController>().Set班次盈利(航线运行中.班次盈利);
                        break;
                    }
                }
            }


            // Only the attribute just bought is checked against the cap of 100.
            if (type == "航速" && data.Level航速 >= 100)
            {
                listGo[index].transform.Find("航速Panel").Find("金币升级Button").gameObject.SetActive(false);
                listGo[index].transform.Find("航速Panel").Find("星星升级Button").gameObject.SetActive(false);

            }
            if (type == "座位" && data.Level座位 >= 100)
            {
                listGo[index].transform.Find("座位Panel").Find("金币升级Button").gameObject.SetActive(false);
                listGo[index].transform.Find("座位Panel").Find("星星升级Button").gameObject.SetActive(false);

            }
            if (type == "装修" && data.Level装修 >= 100)
            {
                listGo[index].transform.Find("装修Panel").Find("金币升级Button").gameObject.SetActive(false);
                listGo[index].transform.Find("装修Panel").Find("星星升级Button").gameObject.SetActive(false);

            }
            AudioManager.Instance.Audio升级();
        }
        else
        {
            AudioManager.Instance.Audio错误提示();
        }
    }

    /// <summary>
    /// 星星升级逻辑
    /// </summary>
    public void 星星升级逻辑(int index, List<Data航线> list航线, string type, List<GameObject> listGo, List<int> list初始票价, List<Transform> listTarget)
    {
        // Mirrors 金币升级逻辑 with stars: the cost is just the current level, so level 12 costs 12
        // stars.
        int myStar = DataManager.Instance.list基础[0].Star;
        Data航线 data = list航线[index];
        int needStar = 0;
        if (type == "航速")
        {
            needStar = data.Level航速;
        }
        if (type == "座位")
        {
            needStar = data.Level座位;
        }
        if (type == "装修")
        {
            needStar = data.Level装修;
        }
        if (myStar >= needStar)
        {
            DataManager.Instance.list基础[0].Star -= needStar;
            if (type == "航速")
            {
                data.Level航速++;
            }
            if (type == "座位")
            {
                data.Level座位++;
            }
            if (type == "装修")
            {
                data.Level装修++;
            }
            GameManager.Instance.starText.text = "" + DataManager.Instance.list基础[0].Star;

            if (type == "航速")
            {
                listGo[index].transform.Find("航速Panel").Find("航速").GetComponent<Text>().text = "航速:" + 返回航速信息(data.Level航速);
                listGo[index].transform.Find("航速Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level航速);
                listGo[index].transform.Find("航速Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + data.Level航速;

                // Unlike the coin path this loop has no break, so every running entry with a
                // matching Target is updated.
                for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
                {
                    Data航线运行中 航线运行中 = DataManager.Instance.list航线运行中[i];
                    if (航线运行中.Target == data.Target)
                    {
                        航线运行中.Speed = "" + 返回航速(data.Level航速);
                        GameManager.Instance.list航线运行中[i].GetComponent<PlaneController>().Set航速(航线运行中.Speed);
                    }
                }
            }
            else if (type == "座位")
            {
                listGo[index].transform.Find("座位Panel").Find("座位").GetComponent<Text>().text = "座位:" + (100 + data.Level座位);
                listGo[index].transform.Find("座位Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level座位);
                listGo[index].transform.Find("座位Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + (data.Level座位);

                int 票价 = Get票价(index, list航线, list初始票价, listTarget);
                listGo[index].transform.Find("班次盈利").GetComponent<Text>().text = "班次盈利:" + (票价 * (data.Level座位 + 100));

                for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
                {
                    Data航线运行中 航线运行中 = DataManager.Instance.list航线运行中[i];
                    if (航线运行中.Target == data.Target)
                    {
                        航线运行中.班次盈利 = 票价 * (data.Level座位 + 100);
                        GameManager.Instance.list航线运行中[i].GetComponent<PlaneController>().Set班次盈利(航线运行中.班次盈利);
                    }
                }
            }
            else if (type == "装修")
            {
                listGo[index].transform.Find("装修Panel").Find("装修").GetComponent<Text>().text = "装修:" + data.Level装修;
                listGo[index].transform.Find("装修Panel").Find("金币升级Button").Find("Text").GetComponent<Text>().text = "需:" + (金币升级系数 * data.Level装修);
                listGo[index].transform.Find("装修Panel").Find("星星升级Button").Find("Text").GetComponent<Text>().text = "需:" + (data.Level装修);

                int 票价 = Get票价(index, list航线, list初始票价, listTarget);
                listGo[index].transform.Find("票价").GetComponent<Text>().text = "票价:" + 票价;
                listGo[index].transform.Find("班次盈利").GetComponent<Text>().text = "班次盈利:" + (票价 * (data.Level座位 + 100));
                for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
                {
                    Data航线运行中 航线运行中 = DataManager.Instance.list航线运行中[i];
                    if (航线运行中.Target == data.Target)
                    {
                        航线运行中.班次盈利 = 票价 * (data.Level座位 + 100);
                        GameManager.Instance.list航线运行中[i].GetComponent<PlaneController>().Set班次盈利(航线运行中.班次盈利);
                    }
                }
            }


            if (type == "航速" && data.Level航速 >= 100)
            {
                listGo[index].transform.Find("航速Panel").Find("金币升级Button").gameObject.SetActive(false);
                listGo[index].transform.Find("航速Panel").Find("星星升级Button").gameObject.SetActive(false);

            }
            if (type == "座位" && data.Level座位 >= 100)
            {
                listGo[index].transform.Find("座位Panel").Find("金币升级Button").gameObject.SetActive(false);
                listGo[index].transform.Find("座位Panel").Find("星星升级Button").gameObject.SetActive(false);

            }
            if (type == "装修" && data.Level装修 >= 100)
            {
                listGo[index].transform.Find("装修Panel").Find("金币升级Button").gameObject.SetActive(false);
                listGo[index].transform.Find("装修Panel").Find("星星升级Button").gameObject.SetActive(false);

            }
            AudioManager.Instance.Audio升级();
        }
        else
        {
            AudioManager.Instance.Audio错误提示();
        }
    }

    /// <summary>
    /// 金币解锁逻辑
    /// </summary>
    public void 金币解锁逻辑(int index, List<Data航线> list航线, List<Transform> listTarget, List<GameObject> listGo, List<int> list初始票价)
    {
        Data航线 data = list航线[index];
        int myMoney = DataManager.Instance.list基础[0].Money;
        // The cost is recomputed from the current positions, matching the unlock label set in
        // Init界面.
        int needMoney = (int)(GetDistance(index, listTarget) * 金币解锁系数);
        if (myMoney >= needMoney)
        {
            DataManager.Instance.list基础[0].Money -= needMoney;
            // Init界面 reads this flag to hide the unlock overlay whenever the cards are built
            // again.
            data.是否解锁 = true;
            GameManager.Instance.moneyText.text = "" + DataManager.Instance.list基础[0].Money;
            listGo[index].transform.Find("解锁Panel").gameObject.SetActive(false);

            // The running record and the plane are created only after the charge has gone through.
            航线Add(index, list航线, list初始票价, listTarget, data);
            AudioManager.Instance.Audio升级();
        }
        else
        {
            AudioManager.Instance.Audio错误提示();
        }
    }

    /// <summary>
    /// 星星解锁逻辑
    /// </summary>
    public void 星星解锁逻辑(int index, List<Data航线> list航线, List<Transform> listTarget, List<GameObject> listGo, List<int> list初始票价)
    {
        Data航线 data = list航线[index];
        int myStar = DataManager.Instance.list基础[0].Star;
        // For example, a target 2.5 units away needs (int)(2.5 × 500) = 1250 stars.
        int needStar = (int)(GetDistance(index, listTarget) * 星星解锁系数);
        if (myStar >= needStar)
        {
            DataManager.Instance.list基础[0].Star -= needStar;
            data.是否解锁 = true;
            GameManager.Instance.starText.text = "" + DataManager.Instance.list基础[0].Star;
            listGo[index].transform.Find("解锁Panel").gameObject.SetActive(false);

            航线Add(index, list航线, list初始票价, listTarget, data);
            AudioManager.Instance.Audio升级();
        }
        else
        {
            AudioManager.Instance.Audio错误提示();
        }
    }

    /// <summary>
    /// 获取距离
    /// </summary>
    public float GetDistance(int index, List<Transform> listTarget)
    {
        // Vector2.Distance drops the z of both positions, so only x and y count.
        return Vector2.Distance(startTf.position, listTarget[index].position);
    }

    /// <summary>
    /// 获取票价
    /// </summary>
    public int Get票价(int index, List<Data航线> list航线, List<int> list初始票价, List<Transform> listTarget)
    {
        Data航线 data = list航线[index];
        int 初始 = list初始票价[index];
        // The decor bonus per level is distance × 5, truncated before multiplying: base 200 at
        // distance 2.0 with decor level 3 gives 200 + 10 × 3 = 230.
        int dis = (int)(Vector2.Distance(startTf.position, listTarget[index].position) * 5);
        return 初始 + dis * data.Level装修;
    }

    /// <summary>
    /// Maps a speed level to a plane speed through descending thresholds, where each later check
    /// narrows the range and overwrites the earlier value. Level 70: the &lt;=99 check sets 0.45,
    /// the &lt;=80 check sets 0.4, the &lt;=60 check fails, so the result is 0.4. Level 100 gives
    /// 0.5; levels above 100 keep the starting 0.1.
    /// </summary>
    private float 返回航速(int level)
    {
        float speed = 0.1f;
        if (level == 100)
        {
            speed = 0.5f;
        }
        if (level <= 99)
        {
            speed = 0.45f;
        }
        if (level <= 80)
        {
            speed = 0.4f;
        }
        if (level <= 60)
        {
            speed = 0.3f;
        }
        if (level <= 40)
        {
            speed = 0.2f;
        }
        if (level <= 20)
        {
            speed = 0.1f;
        }
        return speed;
    }

    /// <summary>
    /// Uses the same thresholds as 返回航速 to pick the speed text; a level above 100 keeps the
    /// starting "错误".
    /// </summary>
    private string 返回航速信息(int level)
    {
        string speed = "错误";
        if (level == 100)
        {
            speed = "极速";
        }
        if (level <= 99)
        {
            speed = "超快";
        }
        if (level <= 80)
        {
            speed = "很快";
        }
        if (level <= 60)
        {
            speed = "正常";
        }
        if (level <= 40)
        {
            speed = "一般";
        }
        if (level <= 20)
        {
            speed = "很慢";
        }
        return speed;
    }

    /// <summary>
    /// 航线增加
    /// </summary>
    private void 航线Add(int index, List<Data航线> list航线, List<int> list初始票价, List<Transform> listTarget, Data航线 data)
    {
        // Profit per trip uses the same price × (seat level + 100) formula as the cards.
        int 班次盈利 = Get票价(index, list航线, list初始票价, listTarget) * (data.Level座位 + 100);

        // Speed is passed as the string form of the float, as the upgrade methods also do.
        Data航线运行中 航线运行中 = new Data航线运行中(data.Target, "" + 返回航速(data.Level航速), 班次盈利, data.Type);
        DataManager.Instance.list航线运行中.Add(航线运行中);

        // The plane is appended to GameManager's list right after the data entry is appended to
        // DataManager's, which keeps both lists index-aligned.
        GameObject plane = Instantiate(planeItem, startTf);
        plane.GetComponent<PlaneController>().SetData(航线运行中.Target, 航线运行中.Speed, 航线运行中.班次盈利, 航线运行中.Type);
        GameManager.Instance.list航线运行中.Add(plane);
    }

}
