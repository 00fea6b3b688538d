using UnityEngine;

public class SkyweelRotation : MonoBehaviour {

    float SkyWheelDialRotate;

    public float one = -200;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // Scaled by frame time, so one is in degrees per second around Z.
        SkyWheelDialRotate =one* Time.deltaTime;

        transform.Rotate(new Vector3(0, 0, SkyWheelDialRotate));

        
	}
}
