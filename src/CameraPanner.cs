using UnityEngine;

public class CameraPanner : MonoBehaviour
{
    public Animator _camAnim;

    // Start is called before the first frame update
    void Start()
    {
        _camAnim = this.gameObject.GetComponent<Animator>();


    }

    // Update is called once per frame
    void Update()
    {
        // Schedules another delayed call every frame, so playback begins about 0.88 seconds after
        // the first frame.
        Invoke("playCamAnim", 0.88f);
    }

    public void playCamAnim()
    {
        _camAnim.Play("camAnim");
    }


}
