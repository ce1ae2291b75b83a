/*
 * Sets every material's main and _BumpMap tiling from the object's x and z scale, then overrides
 * materials 0 and 2, so it needs at least three. With scale (4, 1, 10) all materials get (4, 10),
 * then material 2 gets (1, 10) and material 0 gets (2, 5).
 */
using UnityEngine;

public class RoadControl : MonoBehaviour
{
    private float scaleUnit = 2;

    // Use this for initialization
    private void Start()
    {
        FreshPosition();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void FreshPosition()
    {
        Vector2 newVector = Vector2.one;
        newVector.x = transform.localScale.x;
        newVector.y = transform.localScale.z;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
        {
            GetComponent<Renderer>().materials[i].mainTextureScale = newVector;
            GetComponent<Renderer>().materials[i].SetTextureScale("_BumpMap", newVector);
        }
        newVector.x = 1;
        GetComponent<Renderer>().materials[2].mainTextureScale = newVector;
        newVector.x = scaleUnit;
        newVector.y = newVector.y / scaleUnit;
        GetComponent<Renderer>().materials[0].mainTextureScale = newVector;
    }
}
