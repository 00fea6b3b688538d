using RenbeRio;
using RenbeRio.Helper;
using UnityEngine;

public class Rotate : MonoBehaviour {
	private bool pause = false;
	public float smooth = 100;
	// Use this for initialization
	void Start () 
	{
		pause = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (pause)
		{
			return;
		}
		// smooth is in degrees per second about Vector3.back; enabling clears the pause.
		transform.Rotate(Vector3.back, Time.deltaTime * smooth);
	}
	
	void OnEnable () 
	{
		pause = false;
	}

	void OnDisable()
	{
		pause = true;
	}
}
