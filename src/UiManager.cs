/*
 * A single persistent HUD: the first instance survives scene loads and any later copy destroys
 * itself. Each frame it shows the UI root only during GameManager's active play mode, and it
 * formats time and score text when told.
 */
using UnityEngine;
using TMPro;
    
public class UiManager : MonoBehaviour
{
    public static UiManager Instance;
    public GameObject uiRoot;
    public TextMeshProUGUI seconds;
    public TextMeshProUGUI miliseconds;
    public TextMeshProUGUI score;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        uiRoot.SetActive(false);
    }

    private void Update()
    {
        if (GameManager.Instance.ActivePlayMode && uiRoot.activeSelf == false)
        {
            uiRoot.SetActive(true);
        }
        else if (!GameManager.Instance.ActivePlayMode && uiRoot.activeSelf == true)
        {
            uiRoot.SetActive(false);
        }
    }

    public void SetTime(float time)
    {
        seconds.text =  Mathf.FloorToInt(time).ToString();
        // Keeps two floored decimal places: time 12.345 shows "12" and ".34".
        miliseconds.text = "." + Mathf.FloorToInt((time % 1) * 100).ToString("00");
    }
    
    public void SetScore(int scoreVal)
    {
        // Displays the score times 100, zero-padded to five digits: 7 becomes "00700".
        score.text = (scoreVal * 100).ToString("00000");
    }
}
