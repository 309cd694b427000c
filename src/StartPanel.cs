using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartPanel : MonoBehaviour
{
    public Button button开始游戏;
    // Start is called before the first frame update
    void Start()
    {
        button开始游戏.onClick.AddListener(OnClick);

    }
    /// <summary>
    /// Loads by build index 1, so the game scene must stay second in Build Settings.
    /// </summary>
    void OnClick()
    {
        //客户端点击开始游戏 切换场景
        SceneManager.LoadScene(1);
    }

}
