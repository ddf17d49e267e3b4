/*
 * Holds two lean flags and five bike rigidbodies, all set from outside; the class has no methods
 * of its own.
 */
using UnityEngine;

public class AccordController : MonoBehaviour
{
    // The held lean inputs.
    public bool right;
    public bool left;

    public Rigidbody body;
    public Rigidbody rearWheel;
    public Rigidbody frontWheel;
    public Rigidbody rearFork;
    public Rigidbody frontFork;
}
