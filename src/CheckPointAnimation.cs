using UnityEngine;

public class CheckPointAnimation : MonoBehaviour
{
    public LevelTwoManager _lvInstance;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, and the Animation component must be on this same object.
        if (_lvInstance.currentCheckpointindex == 1)
        {
            gameObject.GetComponent<Animation>().Play();
        }

    }
}
