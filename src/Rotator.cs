/*
 * Spins its object around its own Y axis at 75 degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(0, 75 * Time.deltaTime, 0);
    }
}
