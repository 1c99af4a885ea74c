using UnityEngine;

/// <summary>
/// Counts the player's hits. HasJustBeenShot holds from a hit to the end of that frame.
/// </summary>
public class Shootable : MonoBehaviour
{
    public int timesShot;
    public bool HasJustBeenShot;

    /// <summary>
    /// A pooled object that comes out again starts with no hits.
    /// </summary>
    private void OnEnable()
    {
        timesShot = 0;
    }

    public void Shoot()
    {
        timesShot++;
        HasJustBeenShot = true;
    }

    private void LateUpdate()
    {
        HasJustBeenShot = false;
    }
}
