using UnityEngine;
using UnityEngine.UI;

public class EventAssignFunction : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Public so it can be wired as an event target.
    /// </summary>
    public void DynamicEventAttachment()
    {

    }
}
