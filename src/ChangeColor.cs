/*
 * Empty MonoBehaviour: its Start, Update and OnDestroy hooks do nothing.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnDestroy()
    {
    }
}
