/*
 * Holds the game's save state in memory: one 基础 entry with money and star, five continent lists of
 * Data航线 seeded with fixed cities, and the list of running routes. Awake fills each list from its
 * own encrypted file under Application.persistentDataPath, or seeds it when 存档可读取 rejects the
 * file; OnDestroy and a pause write every list back. Each file is a JSON array, unescaped,
 * encrypted with Rijndael in ECB mode with PKCS7 padding and stored as Base64, so 加密 and 解密 must
 * share the same key and settings. Other managers read the lists through the static Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager Instance;
    /// <summary>
    /// Filled by 基础数据读取 with the saved entries, or a single seeded one; GameManager.Start shows
    /// element 0's Money and Star.
    /// </summary>
    public List<Data基础> list基础 = new List<Data基础>();
 public List<Data航线> list亚洲 = new List<Data航线>();
    public List<Data航线> list欧洲 = new List<Data航线>();
    public List<Data航线> list非洲 = new List<Data航线>();
    public List<Data航线> list北美 = new List<Data航线>();
    public List<Data航线> list南美 = new List<Data航线>();

    public List<Transform> listTarget亚洲= new List<Transform>();
    public List<Transform> listTarget欧洲= new List<Transform>();
    public List<Transform> listTarget非洲= new List<Transform>();
    public List<Transform> listTarget北美= new List<Transform>();
    public List<Transform> listTarget南美= new List<Transform>();

    /// <summary>
    /// GameManager.InitPlane spawns one plane per entry and reads Target, Speed, 班次盈利 and Type from
    /// each.
    /// </summary>
    public List<Data航线运行中> list航线运行中 = new List<Data航线运行中>();

    /// <summary>
    /// Starting funds, used only when no readable 基础 save file exists yet.
    /// </summary>
    private int money = 3000000;

      
    /// <summary>
    /// Starting Star value passed with money into the seeded Data基础.
    /// </summary>
    private int star = 500;
    /// <summary>
    /// These three levels and 是否解锁 are never assigned in this class, so every seeded route starts
    /// at 0 and false.
    /// </summary>
    private int level航速;
    private int level座位;
    private int level装修;
    private bool 是否解锁;
    /// <summary>
    /// Loading in Awake puts the data in memory before Start runs on the scene's other objects,
    /// which read these lists right away.
    /// </summary>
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
        基础数据读取();
        亚洲数据读取();
        欧洲数据读取();
        非洲数据读取();
        北美数据读取();
        南美数据读取();
        航线运行中数据读取();
    }
      /// <summary>
      /// Writes all seven files whenever this object is destroyed, including on scene unload or
      /// quit.
      /// </summary>
      void OnDestroy()
    {
            // Each call touches only its own list and file, so the order of these writes doesn't
            // matter.
            基础数据存储();
            亚洲数据存储();
            欧洲数据存储();
            非洲数据存储();
            北美数据存储();
            南美数据存储();
            航线运行中数据存储();

    }
    /// <summary>
    /// A paused mobile app can be closed without OnDestroy ever running, so every file is also
    /// written on entering pause; resuming (false) writes nothing.
    /// </summary>
    void OnApplicationPause(bool pause) 
    {
         if (pause==true)
         {
                        基础数据存储();
            亚洲数据存储();
            欧洲数据存储();
            非洲数据存储();
            北美数据存储();
            南美数据存储();
            航线运行中数据存储();
         }

    }

    private void 基础数据读取()
    {
        string filePath = Application.persistentDataPath + "/基础" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            // The decrypted text is a JSON array with one object per entry, as written by 基础数据存储.
            JsonData jsonData基础 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData基础.Count; i++)
            {
                Data基础 data = JsonMapper.ToObject<Data基础>(Regex.Unescape(jsonData基础[i].ToJson()));
                list基础.Add(data);
            }
            #endregion
        }
        else
        {
            // One entry with the starting money and star; the file itself appears at the next
            // save.
            list基础.Add(new Data基础(money, star));
        }
    }
    private void 基础数据存储()
    {
        string s = Regex.Unescape(JsonMapper.ToJson(list基础));
        string s1 = 加密(s);
        StreamWriter sw;
        // CreateText replaces any existing file, so each save holds only the current list.
        sw = File.CreateText(Application.persistentDataPath + "/基础" + ".txt");
        sw.Write(s1);
        sw.Close();
    }



  
    /// <summary>
    /// The same read-or-seed pattern is used for each continent: a readable file is decrypted and
    /// parsed, otherwise the fixed city list is created.
    /// </summary>
    private void 亚洲数据读取()
    {
        #region {亚洲}


        string filePath = Application.persistentDataPath + "/亚洲" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            JsonData jsonData亚洲 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData亚洲.Count; i++)
            {
                Data航线 data = JsonMapper.ToObject<Data航线>(Regex.Unescape(jsonData亚洲[i].ToJson()));
                list亚洲.Add(data);
            }
            #endregion
        }
        else
        {
            // Fourteen cities, each built with the class's level fields, a literal 0, 是否解锁 and
            // "亚洲" as its last argument.
            list亚洲.Add(new Data航线("平壤", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("首尔", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("东京", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("啥尔滨", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("拉萨", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("乌鲁木齐", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("莫斯科", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("亚力山大", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("台湾", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("香港", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("三亚", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("曼谷", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("新加坡", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
            list亚洲.Add(new Data航线("马尼拉", level航速, level座位, level装修, 0, 是否解锁, "亚洲"));
        }
        #endregion
    }
    private void 亚洲数据存储()
    {
        // Same save steps as 基础数据存储, for the 亚洲 list and file.
        string s = Regex.Unescape(JsonMapper.ToJson(list亚洲));
        string s1 = 加密(s);
        StreamWriter sw;
        sw = File.CreateText(Application.persistentDataPath + "/亚洲" + ".txt");
        sw.Write(s1);
        sw.Close();
    }


    private void 欧洲数据读取()
    {
        #region {欧洲}


        string filePath = Application.persistentDataPath + "/欧洲" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            JsonData jsonData欧洲 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData欧洲.Count; i++)
            {
                Data航线 data = JsonMapper.ToObject<Data航线>(Regex.Unescape(jsonData欧洲[i].ToJson()));
                list欧洲.Add(data);
            }
            #endregion
        }
        else
        {
            // Ten cities seeded as for 亚洲, with "欧洲" as the last argument.
            list欧洲.Add(new Data航线("英国", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("瑞典", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("芬兰", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("乌克兰", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("希腊", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("意大利", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("法国", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("德国", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("西班牙", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
            list欧洲.Add(new Data航线("葡萄牙", level航速, level座位, level装修, 0, 是否解锁, "欧洲"));
        }
        #endregion
    }
    /// <summary>
    /// The file name here must match the path in 欧洲数据读取, since each continent reads back only its
    /// own file.
    /// </summary>
    private void 欧洲数据存储()
    {
        string s = Regex.Unescape(JsonMapper.ToJson(list欧洲));
        string s1 = 加密(s);
        StreamWriter sw;
        sw = File.CreateText(Application.persistentDataPath + "/欧洲" + ".txt");
        sw.Write(s1);
        sw.Close();
    }


    private void 非洲数据读取()
    {
        #region {非洲}


        string filePath = Application.persistentDataPath + "/非洲" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            JsonData jsonData非洲 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData非洲.Count; i++)
            {
                Data航线 data = JsonMapper.ToObject<Data航线>(Regex.Unescape(jsonData非洲[i].ToJson()));
                list非洲.Add(data);
            }
            #endregion
        }
        else
        {
            // Five cities; the continent strings used here are the same ones GameManager.统计总计盈利
            // compares its type against.
            list非洲.Add(new Data航线("突尼斯", level航速, level座位, level装修, 0, 是否解锁, "非洲"));
            list非洲.Add(new Data航线("利比亚", level航速, level座位, level装修, 0, 是否解锁, "非洲"));
            list非洲.Add(new Data航线("南非", level航速, level座位, level装修, 0, 是否解锁, "非洲"));
            list非洲.Add(new Data航线("索马里", level航速, level座位, level装修, 0, 是否解锁, "非洲"));
            list非洲.Add(new Data航线("肯尼亚", level航速, level座位, level装修, 0, 是否解锁, "非洲"));
        }
        #endregion
    }
    private void 非洲数据存储()
    {
        string s = Regex.Unescape(JsonMapper.ToJson(list非洲));
        string s1 = 加密(s);
        StreamWriter sw;
        sw = File.CreateText(Application.persistentDataPath + "/非洲" + ".txt");
        sw.Write(s1);
        sw.Close();
    }



    private void 北美数据读取()
    {
        #region {北美}


        string filePath = Application.persistentDataPath + "/北美" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            JsonData jsonData北美 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData北美.Count; i++)
            {
                Data航线 data = JsonMapper.ToObject<Data航线>(Regex.Unescape(jsonData北美[i].ToJson()));
                list北美.Add(data);
            }
            #endregion
        }
        else
        {
            list北美.Add(new Data航线("加拿大", level航速, level座位, level装修, 0, 是否解锁, "北美"));
            list北美.Add(new Data航线("纽约", level航速, level座位, level装修, 0, 是否解锁, "北美"));
            list北美.Add(new Data航线("华盛顿", level航速, level座位, level装修, 0, 是否解锁, "北美"));
            list北美.Add(new Data航线("旧金山", level航速, level座位, level装修, 0, 是否解锁, "北美"));
            list北美.Add(new Data航线("墨西哥", level航速, level座位, level装修, 0, 是否解锁, "北美"));
        }
        #endregion
    }
    private void 北美数据存储()
    {
        string s = Regex.Unescape(JsonMapper.ToJson(list北美));
        string s1 = 加密(s);
        StreamWriter sw;
        sw = File.CreateText(Application.persistentDataPath + "/北美" + ".txt");
        sw.Write(s1);
        sw.Close();
    }


    private void 南美数据读取()
    {
        #region {南美}


        string filePath = Application.persistentDataPath + "/南美" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            JsonData jsonData南美 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData南美.Count; i++)
            {
                Data航线 data = JsonMapper.ToObject<Data航线>(Regex.Unescape(jsonData南美[i].ToJson()));
                list南美.Add(data);
            }
            #endregion
        }
        else
        {
            list南美.Add(new Data航线("哥伦比亚", level航速, level座位, level装修, 0, 是否解锁, "南美"));
            list南美.Add(new Data航线("巴西", level航速, level座位, level装修, 0, 是否解锁, "南美"));
            list南美.Add(new Data航线("智利", level航速, level座位, level装修, 0, 是否解锁, "南美"));
            list南美.Add(new Data航线("阿根迁", level航速, level座位, level装修, 0, 是否解锁, "南美"));
            list南美.Add(new Data航线("乌拉圭", level航速, level座位, level装修, 0, 是否解锁, "南美"));
        }
        #endregion
    }
    private void 南美数据存储()
    {
        string s = Regex.Unescape(JsonMapper.ToJson(list南美));
        string s1 = 加密(s);
        StreamWriter sw;
        sw = File.CreateText(Application.persistentDataPath + "/南美" + ".txt");
        sw.Write(s1);
        sw.Close();
    }


    private void 航线运行中数据读取()
    {
        // Unlike the continent files there is no else branch: a missing or unreadable file leaves
        // the list empty.
        string filePath = Application.persistentDataPath + "/航线运行中" + ".txt";
        if (存档可读取(filePath))
        {
            #region
            string 加密内容 = File.ReadAllText(filePath);
            string 解密内容 = 解密(加密内容);
            JsonData jsonData航线运行中 = JsonMapper.ToObject(解密内容);
            for (int i = 0; i < jsonData航线运行中.Count; i++)
            {
                Data航线运行中 data = JsonMapper.ToObject<Data航线运行中>(Regex.Unescape(jsonData航线运行中[i].ToJson()));
                list航线运行中.Add(data);
            }
            #endregion
        }
    }
    private void 航线运行中数据存储()
    {
        // An empty list is written as "[]", which 存档可读取 accepts and loads back as zero entries.
        string s = Regex.Unescape(JsonMapper.ToJson(list航线运行中));
        string s1 = 加密(s);
        StreamWriter sw;
        sw = File.CreateText(Application.persistentDataPath + "/航线运行中" + ".txt");
        sw.Write(s1);
        sw.Close();
    }
    /// <summary>
    /// A save that is missing, or that can't be decrypted and parsed (cut short by a killed write,
    /// say), is seeded like a missing one, so the other saves still load and are written back
    /// intact.
    /// </summary>
    private bool 存档可读取(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return false;
        }
        // The file is read and decrypted here, then read and decrypted again by the calling read
        // method.
        string 加密内容 = File.ReadAllText(filePath);
        try
        {
            // Only text that parses to a JSON array is accepted, matching what the save methods
            // write; I/O errors from the read above are not caught here.
            return JsonMapper.ToObject(解密(加密内容)).IsArray;
        }
        catch (Exception e) when (e is FormatException || e is CryptographicException || e is JsonException)
        {
            return false;
        }
    }
    //加密算法
    private string 加密(string 加密内容)
    {

        // The same literal is used in 解密; changing either one makes existing files fail 存档可读取 and
        // get reseeded.
        byte[] bKey = Encoding.UTF8.GetBytes("01234567890123466789012345678901");

        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = bKey;
        // ECB encrypts each block on its own and uses no IV, so the key alone is enough to
        // decrypt.
        rijndaelManaged.Mode = CipherMode.ECB;
        // PKCS7 pads to the next whole block: with Rijndael's default 16-byte block, 20 bytes of
        // UTF-8 become 32 bytes, and 16 bytes also become 32 as a full padding block is added.
        rijndaelManaged.Padding = PaddingMode.PKCS7;

        ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();

        byte[] bt1 = Encoding.UTF8.GetBytes(加密内容);

        byte[] bt2 = cryptoTransform.TransformFinalBlock(bt1, 0, bt1.Length);

        // Base64 turns the binary ciphertext into text for File.CreateText; the 32 bytes above
        // become 44 characters.
        return Convert.ToBase64String(bt2, 0, bt2.Length);
    }

    //解密算法
    private string 解密(string 解密内容)
    {

        byte[] bKey = Encoding.UTF8.GetBytes("01234567890123466789012345678901");

        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = bKey;
        rijndaelManaged.Mode = CipherMode.ECB;
        rijndaelManaged.Padding = PaddingMode.PKCS7;

        ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();

        // A tampered or truncated file throws here or at TransformFinalBlock, on a padding error;
        // 存档可读取 catches it before a read method gets the file.
        byte[] bt1 = Convert.FromBase64String(解密内容);

        // Strips the PKCS7 padding, leaving only the original UTF-8 bytes.
        byte[] bt2 = cryptoTransform.TransformFinalBlock(bt1, 0, bt1.Length);

        // Gives back the JSON text that 加密 received.
        return Encoding.UTF8.GetString(bt2);
    }

}
