/*
 * Keeps its object alive across scene loads once it awakes.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class KeepAlive : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
