using UnityEngine;

public class ChangeHorse : MonoBehaviour
{

    public Texture2D[] Texture2Ds;



    // Start is called before the first frame update
    void Start()
    {
        SkinnedMeshRenderer renderer = GetComponent<SkinnedMeshRenderer>();
        if (renderer != null)
        {
            // Random.Range with ints excludes the upper bound, so this picks index 0, 1 or 2 and
            // needs at least three textures.
            renderer.material.mainTexture = Texture2Ds[Random.Range(0, 3)];
        }




    }
}
