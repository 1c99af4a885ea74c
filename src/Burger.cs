/*
 * Holds the object at its Awake position by restoring it every frame.
 */
using UnityEngine;

public class Burger : MonoBehaviour
{
    private Vector3 _pos;

    private void Awake()
    {
        _pos = transform.position;
    }

    private void Update()
    {
        transform.position = _pos;
    }
}
