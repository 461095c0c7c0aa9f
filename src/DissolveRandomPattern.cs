using UnityEngine;

public class DissolveRandomPattern : MonoBehaviour
{

    void Awake()
    {
        // Set a random texture offset
        transform.renderer.material.SetTextureOffset("_DissolveTex", new Vector2(Random.Range(1f, 10f), Random.Range(1f, 10f)));
    }
}
