using UnityEngine;

public class LayerChanger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TrailRenderer>().sortingLayerName = "Air";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
