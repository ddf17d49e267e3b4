using UnityEngine;

public class LevelTwoManager : MonoBehaviour
{
    public int currentCheckpointindex;

    // The rider shown while riding, and the ragdoll put in its place.
    public GameObject bikerObjectAnim;
    public GameObject currentbikerObject;
}
