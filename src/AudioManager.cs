/*
 * Keeps one scene-wide AudioManager that plays four AudioSources and ties all their volumes to one
 * slider; Start restores the volume saved in PlayerPrefs, and each slider change is applied to
 * every source and saved under the same key.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public AudioSource audio背景;
    public AudioSource audio按键;
    public AudioSource audio升级;
    public AudioSource audio错误提示;
    public Slider slider音量;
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
        // The listener is added before the value is set, so restoring a value that differs from
        // the slider's current one already runs OnSlider音量.
        slider音量.onValueChanged.AddListener(OnSlider音量);
        if (PlayerPrefs.HasKey("音量"))
        {
             float volume = PlayerPrefs.GetFloat("音量");
            slider音量.value = volume;
        }
        else
        {
             slider音量.value = 0.1f;
        }
        // Needed when the restored value equals the slider's current one, since no change event
        // fires then.
        audio背景.volume = slider音量.value;
        audio按键.volume = slider音量.value;
        audio升级.volume = slider音量.value;
        audio错误提示.volume = slider音量.value;
    }
    public void Audio按键()
        {
            audio按键.Play();
        }

public void Audio升级()        {            audio升级.Play();        }
public void Audio错误提示()        {
             audio错误提示.Play();        }
    void OnSlider音量(float value)
    {
        
        audio背景.volume = value;
        audio按键.volume = value;
        audio升级.volume = value;
        audio错误提示.volume = value;
        PlayerPrefs.SetFloat("音量",value);
        PlayerPrefs.Save();

    }
}
