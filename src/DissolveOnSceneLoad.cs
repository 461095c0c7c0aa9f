/*
 * Dissolves the object's material after it appears by lowering the _DissolvePower shader value
 * each frame until it drops below -0.5, then stops updating.
 */
using UnityEngine;

public class DissolveOnSceneLoad : MonoBehaviour
{

    public float dissolveSpeed = 0.1f;
    private float sliceAmount;
    private bool dissolve;

    // Use this for initialization
    void Start()
    {
        dissolve = true;
    }

    // Update is called once per frame
    void Update()
    {
       
        if (dissolve)
        {
            sliceAmount -= Time.deltaTime * dissolveSpeed;
            // sliceAmount starts at 0 and only decreases, so the value falls from 0.65 at sin(0.9)
            // ≈ 0.78 per unit. At speed 0.1, it passes -0.5 after about 14.7 seconds.
            transform.renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f) * sliceAmount);
            if (renderer.material.GetFloat("_DissolvePower") < -0.5f)
            {

                dissolve = false;
            }

        }
    }
}
