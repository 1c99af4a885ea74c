/*
 * Counts a round of levelLength seconds down from the first frame, pushing the time left to the
 * HUD each frame and ending play when it reaches zero. While play lasts, it gives a robber a spot
 * every spawnInterval seconds. That robber is the first inactive one in the array, and the spot is
 * picked at random among those whose spotInUse is false. The spawn timer restarts even when no
 * robber or spot is free.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the timed round on the HUD's clock and sends a robber to a free spot every spawnInterval seconds.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public bool ActivePlayMode;
    public float levelLength = 30f;
    public float spawnInterval = 1f;
    public Robber[] robbers;
    public SpawnLocation[] spawnLocations;
    private float _timeLeft;
    private float _sinceSpawn;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        ActivePlayMode = true;
        _timeLeft = levelLength;
    }

    private void Update()
    {
        if (!ActivePlayMode)
        {
            return;
        }

        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0)
        {
            _timeLeft = 0;
            ActivePlayMode = false;
        }
        UiManager.Instance.SetTime(_timeLeft);

        _sinceSpawn += Time.deltaTime;
        // No robber is sent out on the frame the round ends.
        if (ActivePlayMode && _sinceSpawn >= spawnInterval)
        {
            _sinceSpawn = 0;
            Robber robber = robbers.FirstOrDefault(r => !r.gameObject.activeSelf);
            SpawnLocation[] freeSpots = spawnLocations.Where(s => !s.spotInUse).ToArray();
            if (robber != null && freeSpots.Length > 0)
            {
                robber.assignedSpawnLocation = freeSpots[Random.Range(0, freeSpots.Length)];
            }
        }
    }
}
