using UnityEngine;

public class EffectPlayScript : MonoBehaviour
{
    public ParticleSystem[] psys;
    // Start is called before the first frame update
    void Start()
    {
        // The array needs at least two slots from the Inspector, and the first two children supply
        // the systems.
        psys[0] = gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>();
        psys[1] = gameObject.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
