/*
 * Builds the 非洲 route list and connects its buttons. Start passes DataManager's 非洲 route data and
 * city transforms to ToolManager through Init票价 and then Init界面. list初始票价 is the same list in both
 * calls and in all handlers. Each item in listGo then gets eight buttons, a coin and a star button
 * for three upgrade sub-panels and for unlocking. Each forwards the item's index and the same 非洲
 * lists to a ToolManager routine.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 非洲Panel : MonoBehaviour
{
    public ToolManager toolManager;
    public List<GameObject> listGo = new List<GameObject>();
    public GameObject 航线Item;
    public Transform gridTf;
    List<int> list初始票价 = new List<int>();
    void Start()
    {
        //初始化票价
        toolManager.Init票价(DataManager.Instance.listTarget非洲, list初始票价);
        //初始化界面
        toolManager.Init界面(DataManager.Instance.list非洲, listGo, list初始票价, 航线Item, gridTf, DataManager.Instance.listTarget非洲);
        // Items added to listGo after this loop get no button listeners, so Init界面 must have
        // filled it first.
        for (int j = 0; j < listGo.Count; j++)
        {
            // The lambdas capture variables, not values, so this copy is what gives each button
            // its own index; with j itself, two items would both report 2.
            int index = j;
            // Relies on the item hierarchy naming; a renamed child makes Transform.Find return
            // null and the chained GetComponent throw.
            listGo[j].transform.Find("航速Panel").Find("金币升级Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick航速_金币(index);
            });
            listGo[j].transform.Find("航速Panel").Find("星星升级Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick航速_星星(index);
            });
            listGo[j].transform.Find("座位Panel").Find("金币升级Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick座位_金币(index);
            });
            listGo[j].transform.Find("座位Panel").Find("星星升级Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick座位_星星(index);
            });
            listGo[j].transform.Find("装修Panel").Find("金币升级Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick装修_金币(index);
            });
            listGo[j].transform.Find("装修Panel").Find("星星升级Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick装修_星星(index);
            });
            listGo[j].transform.Find("解锁Panel").Find("金币解锁Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick解锁_金币(index);
            });
            listGo[j].transform.Find("解锁Panel").Find("星星解锁Button").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnClick解锁_星星(index);
            });
        }
    }
    /// <summary>
    /// 金币升级逻辑
    /// </summary>
    void OnClick航速_金币(int index)
    {
        // The upgrade string equals the sub-panel name, so renaming a sub-panel means changing
        // both Start's path and this argument.
        toolManager.金币升级逻辑(index, DataManager.Instance.list非洲, "航速", listGo, list初始票价, DataManager.Instance.listTarget非洲);
    }
    /// <summary>
    /// 星星升级逻辑
    /// </summary>
    void OnClick航速_星星(int index)
    {
        toolManager.星星升级逻辑(index, DataManager.Instance.list非洲, "航速", listGo, list初始票价, DataManager.Instance.listTarget非洲);
    }
    /// <summary>
    /// 金币升级逻辑
    /// </summary>
    void OnClick座位_金币(int index)
    {
        toolManager.金币升级逻辑(index, DataManager.Instance.list非洲, "座位", listGo, list初始票价, DataManager.Instance.listTarget非洲);
    }
    /// <summary>
    /// 星星升级逻辑
    /// </summary>
    void OnClick座位_星星(int index)
    {
        toolManager.星星升级逻辑(index, DataManager.Instance.list非洲, "座位", listGo, list初始票价, DataManager.Instance.listTarget非洲);
    }
    /// <summary>
    /// 金币升级逻辑
    /// </summary>
    void OnClick装修_金币(int index)
    {
        toolManager.金币升级逻辑(index, DataManager.Instance.list非洲, "装修", listGo, list初始票价, DataManager.Instance.listTarget非洲);
    }
    /// <summary>
    /// 星星升级逻辑
    /// </summary>
    void OnClick装修_星星(int index)
    {
        toolManager.星星升级逻辑(index, DataManager.Instance.list非洲, "装修", listGo, list初始票价, DataManager.Instance.listTarget非洲);
    }
    void OnClick解锁_金币(int index)
    {
        // Unlock calls order their arguments as route list, city list, listGo, then prices, unlike
        // the upgrade calls.
        toolManager.金币解锁逻辑(index, DataManager.Instance.list非洲, DataManager.Instance.listTarget非洲, listGo, list初始票价);
    }
    void OnClick解锁_星星(int index)
    {
        toolManager.星星解锁逻辑(index, DataManager.Instance.list非洲, DataManager.Instance.listTarget非洲, listGo, list初始票价);
    }

}
