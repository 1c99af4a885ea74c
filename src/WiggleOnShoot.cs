/*
 * Shakes the object when its Shootable reports a fresh hit, using the configured duration and
 * strength. The wobbling flag blocks new shakes until the running tween's completion callback
 * clears it.
 */
using DG.Tweening;
using UnityEngine;

public class WiggleOnShoot : MonoBehaviour
{
    public float wiggleTime;
    public float wiggleIntensity;

    private Shootable _shootable;
    private SpriteRenderer _spriteRenderer;

    private bool wobbling;

    private void Awake()
    {
        _shootable = GetComponent<Shootable>();
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (_shootable.HasJustBeenShot && wobbling == false)
        {
            wobbling = true;
            transform.DOShakePosition(wiggleTime, wiggleIntensity, 10, 90, false, true).OnComplete(
                () => wobbling = false);
        }
    }
}
