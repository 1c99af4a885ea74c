/*
 * Drives one robber target: once activated at a spawn location it bounces out, then hides after a
 * random boredom delay unless shot first. Each frame it compares its Shootable's shot count with
 * the last count seen, and a new shot scores plus one if its colour matches ColourManager's
 * current colour, minus one otherwise. The spawn location's spotInUse flag is claimed and released
 * through the assignedSpawnLocation property, whose setter also toggles the object active, so
 * assigning a location is what triggers OnEnable's setup.
 */
using DefaultNamespace;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Shootable))]
public class Robber : MonoBehaviour
{
    public ColourState colourState;
    private Shootable _shootable;
    private float deathTimer;
    private bool hiding = false;
    public float boredomTimer = 0;
    /// <summary>
    /// Yields a fresh random delay between 1.5 and 3 seconds on every read.
    /// </summary>
    private static float BoredomLength => Random.Range(1.5f, 3f);
    public float DeathLength = 0.75f;

    public Sprite aliveSprite;
    public Sprite deadSprite;
    private SpriteRenderer _spriteRenderer;

    private SpawnLocation _assignedSpawnLocation;

    /// <summary>
    /// Falls back to a SpawnLocation on the parent transform, caching it only when found, and
    /// returns null when neither exists.
    /// </summary>
    public SpawnLocation assignedSpawnLocation
    {
        get
        {
            if (_assignedSpawnLocation != null)
            {
                return _assignedSpawnLocation;
            }

            if (transform.parent == null)
            {
                return null;
            }

            SpawnLocation spawnLocation = transform.parent.GetComponent<SpawnLocation>();
            if (spawnLocation != null)
            {
                _assignedSpawnLocation = spawnLocation;
            }

            return spawnLocation;
        }
        set
        {
            // Reading the property here may first resolve the parent's location, so the old spot
            // is released before the new one is claimed.
            if (assignedSpawnLocation != null)
            {
                _assignedSpawnLocation.spotInUse = false;
            }
            _assignedSpawnLocation = value;
            if (_assignedSpawnLocation != null)
            {
                _assignedSpawnLocation.spotInUse = true;    
            }

            // Assigning a location enables the object and clearing it disables it, running
            // OnEnable or OnDisable when the active state changes.
            gameObject.SetActive(value != null);
        }
    }

    int lastCheckedTimesShot = 0;
    
    private void Awake()
    {
        _shootable = GetComponent<Shootable>();
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void OnEnable()
    {
        lastCheckedTimesShot = 0;
        if (assignedSpawnLocation == null)
        {
            return;
        }
        
        transform.position = assignedSpawnLocation.transform.position;
        // A negative x scale mirrors the sprite: SpriteScale 2 with flipping gives (-2, 2, 1).
        transform.localScale = new Vector3(
            assignedSpawnLocation.SpriteScale * (assignedSpawnLocation.FlipSpriteHorizontally ? -1 : 1), 
            assignedSpawnLocation.SpriteScale,
            1);
        
        deathTimer = 0;
        hiding = false;
        boredomTimer = BoredomLength;
        
        _spriteRenderer.sprite = aliveSprite;
        _spriteRenderer.sortingOrder = assignedSpawnLocation.spriteZPos;
        transform.DOMove(assignedSpawnLocation.moveTarget.position, 0.5f).SetEase(Ease.OutBounce);

        SoundManager._instance.PlaySFX(SFX.Appear);

    }

    private void OnDisable()
    {
        if (assignedSpawnLocation == null)
        {
            return;
        }
        assignedSpawnLocation.spotInUse = false;
        
        assignedSpawnLocation = null;
    }

    private void Update()
    {
        // A new shot counts only outside the death window; hiding does not block this branch.
        if (deathTimer <= 0 && _shootable.timesShot > lastCheckedTimesShot)
        {
            lastCheckedTimesShot = _shootable.timesShot;
            Die(ColourManager.Instance.CurrentColour == colourState);
        }
        else
        {
            // Shots landing while deathTimer is positive are absorbed by syncing the count, so
            // they never score.
            deathTimer -= Time.deltaTime;
            lastCheckedTimesShot = _shootable.timesShot;
            if (hiding)
            {
                return;
            }
            
            boredomTimer -= Time.deltaTime;

            // Hide sets hiding, so this fires once; later frames return before reaching here.
            if (boredomTimer < 0)
            {
                Hide();
            }
        }
    }

    void Die(bool rightColour)
    {
        _spriteRenderer.sprite = deadSprite;
        if (rightColour)
        {
            ScoreManager.Instance.IncrementScore(1);

            transform.DOPunchRotation(new Vector3(transform.rotation.x, transform.rotation.y,
                transform.rotation.z + 15), 0.5f, 10).SetEase(Ease.InExpo).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
            
            transform.DOShakePosition(0.5f, 0.1f, 10, 90, false, true);
            
            SoundManager._instance.PlaySFX(SFX.BurglarHit);
            SoundManager._instance.PlaySFX(SFX.BurglarOw);
        }
        else
        {
            // Nothing here deactivates the object, so the boredom countdown later calls Hide.
            ScoreManager.Instance.DecrementScore(1);
            _spriteRenderer.sprite = errorSprite;
            _spriteRenderer.sortingOrder = -1;
            
            transform.localScale = Vector3.one;

            transform.DOMove(new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z), 0.5f).SetEase(Ease.OutCirc);
            
            SoundManager._instance.PlaySFX(SFX.Error);
        }

        // For the next 0.75 seconds by default, further shots are absorbed without scoring.
        deathTimer = DeathLength;
    }

    public Sprite errorSprite;

    void Hide()
    {
        // Deactivating at the end runs OnDisable, which frees the spawn spot.
        transform.DOMove(assignedSpawnLocation.transform.position, 0.2f).SetEase(Ease.InBounce).OnComplete(() =>
        {
            gameObject.SetActive(false);
        }); 
        
        SoundManager._instance.PlaySFX(SFX.Hide);

        hiding = true;
    }

}
