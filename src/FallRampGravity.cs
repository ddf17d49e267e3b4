using UnityEngine;

public class FallRampGravity : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter()
    {
        // The first contact of any kind turns gravity on, so the ramp starts to fall.
        GetComponent<Rigidbody>().useGravity = true; 
    }
}
