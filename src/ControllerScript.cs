/*
 * Holds references to the on-screen bike control buttons and the current bike object;
 * AssignControls rebinds the accelerate button from the bike's hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerScript : MonoBehaviour
{
    public GameObject currentBikeObject;

    public Canvas mCanvas;

    public Button Left;
    public GameObject LeftWIthTransform;

    public Button Right;
    public Button Accelerate;
    public Button Brake;
    public Button Jump;

    public Button One,Two,Three,Four,Five,Six;

    public Button Restart;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void AssignControls()
    {
        // Depends on child order: index 5 is the sixth child of the bike's transform.
        Accelerate = currentBikeObject.transform.GetChild(5).gameObject.GetComponent<Button>();

    }
}
