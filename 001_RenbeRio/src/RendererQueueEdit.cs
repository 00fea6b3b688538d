/*
 * On start, sets every material on this object's Renderer to the RenderQueue value, 2200 by
 * default.
 */
using UnityEngine;

public class RendererQueueEdit : MonoBehaviour {
    public int RenderQueue = 2200;
	// Use this for initialization
	void Start () {
        SetRenderer();
	
	}
	
	public void SetRenderer()
    {
        Renderer renderer = GetComponent<Renderer>();
        foreach (Material i in renderer.materials)
            i.renderQueue = RenderQueue;
    }
}
