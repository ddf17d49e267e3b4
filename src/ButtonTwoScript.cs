using UnityEngine;

public class ButtonTwoScript : MonoBehaviour
{
    public Animator _animComp;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector value, so the Animator must sit on this same object.
        _animComp = GetComponent<Animator>();

        _animComp.Play("ButtonTransitionIn");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
