using UnityEngine;

public class Hover : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-1f, 1f));
    }
}
