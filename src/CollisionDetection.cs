using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
    public bool Groundedvar = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision col)
    {
        // Any contact counts as ground, whatever the other collider is.
        Groundedvar = true;
    }

    void OnCollisionStay(Collision col)
    {
        Groundedvar = true;
    }

    /// <summary>
    /// Leaving any one contact clears the flag, and a continuing contact sets it again on the next
    /// physics step.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        Groundedvar = false;
    }
}
