/*
 * Shows the saved money and star when the scene starts and spawns a plane under startTf for each
 * saved running route, keeping the spawned objects in the same order as DataManager's list; 统计总计盈利
 * picks the panel list for a continent name and rewrites one item's 总计盈利 label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{
   public static GameManager Instance;
   public GameObject planeItem;
   public Transform startTf;
   public Text moneyText;
   public Text starText;
   public List<GameObject> list航线运行中 = new List<GameObject>();
   private List<GameObject> listCurrent航线;
    public 亚洲Panel panel亚洲;
       public 欧洲Panel panel欧洲;
     public 非洲Panel panel非洲;
     public 北美Panel panel北美;
    public 南美Panel panel南美;
    public GameObject item飘字;
    void Awake()
    {
        if (Instance==null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        
    }
    void Start()
    {
        // Relies on DataManager.Awake having already loaded list基础 with its first entry.
        moneyText.text = DataManager.Instance.list基础[0].Money + "";
        starText.text = DataManager.Instance.list基础[0].Star + "";
        InitPlane();
    }
    void InitPlane()
    {
        for (int i = 0; i < DataManager.Instance.list航线运行中.Count; i++)
        {
            Data航线运行中 data = DataManager.Instance.list航线运行中[i];
            GameObject go = Instantiate(planeItem, startTf);
            go.GetComponent<PlaneController>().SetData(data.Target, data.Speed, data.班次盈利, data.Type);
            list航线运行中.Add(go);
        }

    }
    public void 统计总计盈利(int index,string type,Data航线 data)
    {

        // type must equal one of these five continent strings exactly to select a panel's listGo.
        if (type=="亚洲")
        {
            listCurrent航线=panel亚洲.listGo;
        }
         if (type=="欧洲")
        {
            listCurrent航线=panel欧洲.listGo;
        }
         if (type=="非洲")
        {
            listCurrent航线=panel非洲.listGo;
        }
        if (type=="北美")
        {
            listCurrent航线=panel北美.listGo;
        }
        if (type=="南美")
        {
            listCurrent航线=panel南美.listGo;
        }
            // An empty panel list is skipped; otherwise index must lie within it, e.g. type "欧洲"
            // and index 2 set the 总计盈利 child of panel欧洲.listGo[2] to "总计盈利:" followed by
            // data.总计盈利.
            if (listCurrent航线.Count>0)
            {
                 listCurrent航线[index].transform.Find("总计盈利").GetComponent<Text>().text = "总计盈利:" + data.总计盈利;                
            }


    }
}
