/*
 * Turns the bike into a loose wreck when its trigger is entered by anything not tagged Checkpoint
 * or levelTrigger: the rider is swapped for a detached ragdoll and every listed rigidbody loses
 * its constraints.
 */
using UnityEngine;

public class Fall : MonoBehaviour
{
	public bool crashed = false;

	public GameObject originalCharacter;
	public GameObject ragdollCharacter;
	public Rigidbody bikeBody;
	public Rigidbody rearWheel;
	public Rigidbody frontWheel;
	public Rigidbody rearSuspension;
	public Rigidbody frontSuspension;
	GameObject moto;
    public bool isCon = true;

    void Start()
	{

		
	}


	void Update()
	{

		
	}

	void OnTriggerEnter(Collider other)
	{

			if (other.gameObject.tag != "Checkpoint" && other.gameObject.tag != "levelTrigger")
			{
				FallFunc();
			}

		
	}

	public void FallFunc()
	{
        // Both flags change together here, while Explosion sets only crashed and leaves isCon
        // unchanged.
        isCon = false;
		crashed = true;
		originalCharacter.SetActive(false);
		ragdollCharacter.SetActive(true);
		ragdollCharacter.transform.parent = null;

		bikeBody.constraints = RigidbodyConstraints.None;
		rearWheel.constraints = RigidbodyConstraints.None;
		frontWheel.constraints = RigidbodyConstraints.None;
		rearSuspension.constraints = RigidbodyConstraints.None;
		frontSuspension.constraints = RigidbodyConstraints.None;
	}
}
