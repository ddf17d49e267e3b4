/*
 * Acts as a mine: when something enters its trigger it plays a particle burst, frees the bike's
 * rigidbodies, throws the wheels upward, swaps the animated rider for a ragdoll and marks the Fall
 * script as crashed. It then hides its own collider and mesh at once and deactivates itself 0.62
 * seconds later, leaving time for the effect to play. The bike parts come from an AccordController
 * on InputManager and the rider objects from LevelTwoManager, both read at trigger time.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public AccordController _instanceCurrent;

    public GameObject oCharac;
    public GameObject rCharc;

    public GameObject InputManager;

    public LevelTwoManager lvlInstance;

    public ParticleSystem explode;

    public Fall _fallScript;

    void Awake()
    {
    }

    void Start()
    {
        explode = gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>();

    }


    void Update()
    {
        if(_fallScript== null)
        {
            // Searched for each frame until found, since the trigger handler relies on it being
            // set.
            _fallScript = FindObjectOfType<Fall>();
        }
     
    }

    void OnTriggerEnter()
    {
        
        if(explode != null)
        {
            explode.Play();
        }


        _instanceCurrent = InputManager.GetComponent<AccordController>();

        oCharac = lvlInstance.bikerObjectAnim;
        rCharc = lvlInstance.currentbikerObject;



        _instanceCurrent.rearWheel.freezeRotation = true;
        _instanceCurrent.frontWheel.freezeRotation = true;

        _instanceCurrent.body.constraints = RigidbodyConstraints.None;
        _instanceCurrent.rearWheel.constraints = RigidbodyConstraints.None;
        _instanceCurrent.frontWheel.constraints = RigidbodyConstraints.None;
        _instanceCurrent.rearFork.constraints = RigidbodyConstraints.None;
        _instanceCurrent.frontFork.constraints = RigidbodyConstraints.None;

        // The impulse is scaled by Time.deltaTime, so its size follows the frame length; at 0.02 s
        // the rear wheel gets (0, 76, 24).
        _instanceCurrent.rearWheel.AddForce(new Vector3(0f, 3800f, 1200f) * Time.deltaTime, ForceMode.Impulse);

        _instanceCurrent.frontWheel.AddForce(new Vector3(0f, 5460f, 1200f) * Time.deltaTime, ForceMode.Impulse);

        // Applied after the impulses, so the wheels then stay in their X plane, still without spinning.
        _instanceCurrent.rearWheel.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation;
        _instanceCurrent.frontWheel.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation;

        AddExplosionFunctionCharacter();
    }



    public void AddExplosionFunctionCharacter()
    {

        oCharac.SetActive(false);
        rCharc.SetActive(true);


        rCharc.transform.parent = null;

        rCharc.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 15f, 0f), ForceMode.Impulse);


        // Sets the same crashed flag that FallFunc sets.
        _fallScript.crashed = true;


        GetComponent<BoxCollider>().enabled = false;

        gameObject.GetComponent<MeshRenderer>().enabled = false;


        Invoke("DisableMineObject", 0.62f);


    }


    public void DisableMineObject()
    {
        gameObject.SetActive(false);


    }
}
