/*
 * Swaps a UI image between red and blue sprites whenever ColourManager's current colour differs
 * from the last one seen, checked each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeJewel : MonoBehaviour
{
    public Image image;
    public Sprite red;
    public Sprite blue;
    private ColourState lastState;
    void Update()
    {
        if(ColourManager.Instance.CurrentColour != lastState)
        {
            lastState = ColourManager.Instance.CurrentColour;
            image.sprite = lastState == ColourState.RED ? red : blue;
        }
    }
}
