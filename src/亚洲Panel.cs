/*
 * Builds the Asia route cards on Start and wires each card's eight buttons to ToolManager. Every
 * call passes the Asia route list, the Asia target list and this panel's own base prices, so all
 * of them share one index per route.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class 亚洲Panel : MonoBehaviour
{
    public ToolManager toolManager;
    public List<GameObject> listGo = new List<GameObject>();
    /// <summary>
    /// Filled once in Start and kept per panel, so each region's base prices line up with its own
    /// targets.
    /// </summary>
    private List<int> list初始票价 = new List<int>();

    public GameObject 航线Item;
    public Transform gridTf;
    private void Start()
    {
        // Must run before Init界面, which reads these base prices through Get票价 for every card.
        toolManager.Init票价(DataManager.Instance.listTarget亚洲, list初始票价);

        toolManager.Init界面(DataManager.Instance.list亚洲, listGo, list初始票价, 航线Item, gridTf, DataManager.Instance.listTarget亚洲);

        for (int i = 0; i < listGo.Count; i++)
        {
            // Copied on each pass because a lambda capturing i itself would see its final value
            // after the loop; each button needs the index of its own card.
            int index = i;
            listGo[i].transform.Find("航速Panel").Find("金币升级Button").GetComponent<Button>().onClick.AddListener(() => OnClick航速_金币(index));
            listGo[i].transform.Find("航速Panel").Find("星星升级Button").GetComponent<Button>().onClick.AddListener(() => OnClick航速_星星(index));

            listGo[i].transform.Find("座位Panel").Find("金币升级Button").GetComponent<Button>().onClick.AddListener(() => OnClick座位_金币(index));
            listGo[i].transform.Find("座位Panel").Find("星星升级Button").GetComponent<Button>().onClick.AddListener(() => OnClick座位_星星(index));

            listGo[i].transform.Find("装修Panel").Find("金币升级Button").GetComponent<Button>().onClick.AddListener(() => OnClick装修_金币(index));
            listGo[i].transform.Find("装修Panel").Find("星星升级Button").GetComponent<Button>().onClick.AddListener(() => OnClick装修_星星(index));

            listGo[i].transform.Find("解锁Panel").Find("金币解锁Button").GetComponent<Button>().onClick.AddListener(() => OnClick解锁_金币(index));
            listGo[i].transform.Find("解锁Panel").Find("星星解锁Button").GetComponent<Button>().onClick.AddListener(() => OnClick解锁_星星(index));
        }
    }

    /// <summary>
    /// Each handler only picks the attribute name and the currency; ToolManager does the check, the
    /// charge and the refresh.
    /// </summary>
    private void OnClick航速_金币(int index)
    {
        toolManager.金币升级逻辑(index, DataManager.Instance.list亚洲, "航速", listGo, list初始票价, DataManager.Instance.listTarget亚洲);
    }

    private void OnClick航速_星星(int index)
    {
        toolManager.星星升级逻辑(index, DataManager.Instance.list亚洲, "航速", listGo, list初始票价, DataManager.Instance.listTarget亚洲);
    }

    private void OnClick座位_金币(int index)
    {
        toolManager.金币升级逻辑(index, DataManager.Instance.list亚洲, "座位", listGo, list初始票价, DataManager.Instance.listTarget亚洲);
    }

    private void OnClick座位_星星(int index)
    {
        toolManager.星星升级逻辑(index, DataManager.Instance.list亚洲, "座位", listGo, list初始票价, DataManager.Instance.listTarget亚洲);
    }

    private void OnClick装修_金币(int index)
    {
        toolManager.金币升级逻辑(index, DataManager.Instance.list亚洲, "装修", listGo, list初始票价, DataManager.Instance.listTarget亚洲);
    }

    private void OnClick装修_星星(int index)
    {
        toolManager.星星升级逻辑(index, DataManager.Instance.list亚洲, "装修", listGo, list初始票价, DataManager.Instance.listTarget亚洲);
    }

    /// <summary>
    /// The unlock calls take their lists in a different order from the upgrade calls: targets come
    /// before cards and base prices.
    /// </summary>
    private void OnClick解锁_金币(int index)
    {
        toolManager.金币解锁逻辑(index, DataManager.Instance.list亚洲, DataManager.Instance.listTarget亚洲, listGo, list初始票价);
    }

    private void OnClick解锁_星星(int index)
    {
        toolManager.星星解锁逻辑(index, DataManager.Instance.list亚洲, DataManager.Instance.listTarget亚洲, listGo, list初始票价);
    }

}
