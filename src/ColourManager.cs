using UnityEngine;

/// <summary>
/// Holds the colour to shoot; during play it swaps between RED and BLUE every swapInterval seconds.
/// </summary>
public class ColourManager : MonoBehaviour
{
    public static ColourManager Instance;
    public ColourState CurrentColour = ColourState.RED;
    public float swapInterval = 5f;
    private float _sinceSwap;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (!GameManager.Instance.ActivePlayMode)
        {
            return;
        }

        _sinceSwap += Time.deltaTime;
        if (_sinceSwap >= swapInterval)
        {
            _sinceSwap = 0;
            CurrentColour = CurrentColour == ColourState.RED ? ColourState.BLUE : ColourState.RED;
            SoundManager._instance.PlaySFX(CurrentColour == ColourState.RED ? SFX.ColourSwapRed : SFX.ColourSwapBlue);
        }
    }
}
