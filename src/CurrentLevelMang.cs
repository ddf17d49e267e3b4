using UnityEngine;

public class CurrentLevelMang : MonoBehaviour
{
    public int Stars;
    /// <summary>
    /// The best time is kept as text, not as a number.
    /// </summary>
    public string BestTimer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
