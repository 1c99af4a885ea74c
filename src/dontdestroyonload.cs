/*
 * Keeps its game object alive across scene loads, from its first Start.
 */
using UnityEngine;

public class dontdestroyonload : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(this);
    }
}
