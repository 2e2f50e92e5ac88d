/*
 * Gives a trail a fixed sorting layer and order on wake and wipes it when shown or hidden.
 */
using UnityEngine;

public class RendererSort : MonoBehaviour
{
	public TrailRenderer Renderer;

	public string SortingLayer;
	public int OrderInLayer;

	private void Awake()
	{
		Renderer.sortingLayerName = SortingLayer;
		Renderer.sortingOrder = OrderInLayer;
	}

    private void OnEnable() 
    {
        Renderer.Clear();
    }
    private void OnDisable() 
    {
        Renderer.Clear();
    }
}
