/*
 * Mirrors the left and right flags of an AccordController into three Animator bools every frame,
 * so the animator can pick a right, left or neutral state.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{

    public AccordController _controllerInstance;

    public Animator animatorComp;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (_controllerInstance.right)
        {
            animatorComp.SetBool("varOne", true);
        }
        
        else
        {
            animatorComp.SetBool("varOne", false);
        }

        if (_controllerInstance.left)
        {
            animatorComp.SetBool("varTwo", true);

        }
        else
        {
            animatorComp.SetBool("varTwo", false);
        }


        // Set only when neither flag is on; if both are on, varOne and varTwo are both true and
        // varThree stays false.
        if (!_controllerInstance.right && !_controllerInstance.left)
        {
            animatorComp.SetBool("varThree", true);
        }
        
        else
        {
            animatorComp.SetBool("varThree", false);
        }
    }
}
