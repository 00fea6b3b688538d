/*
 * Closes a popup when the user clicks outside its "dialog" child. Each left-click is tested
 * against the child's rectangle, and a click outside it destroys this whole object.
 */
using UnityEngine;
using Newtonsoft.Json;

public class DialogDelete : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// Shifts the mouse position so the screen centre becomes the origin, matching the
			// dialog's local coordinates.
			Vector3 pos = Input.mousePosition - new Vector3(Screen.width / 2,Screen.height / 2,0);

			GameObject sprite = transform.Find("dialog").gameObject;

			Vector3 po = sprite.transform.localPosition;
			Vector2 si = sprite.transform.GetComponent<UnityEngine.UI.Image>().rectTransform.sizeDelta;
			// The scale is the smaller of width/1366 and height/768. At 1366x1536 that is 1, so
			// the rectangle is tested unscaled.
			float a = Screen.width / 1366.0f > Screen.height / 768.0f ? Screen.height / 768.0f : Screen.width/1366.0f;
			float b = Screen.width / 1366.0f > Screen.height / 768.0f ? Screen.height / 768.0f : Screen.width/1366.0f;
			if(pos.x >= (po.x - si.x /2) * a && pos.x <= (po.x + si.x / 2) * a ){
				// The top edge counts as inside and the bottom edge as outside.
				if(pos.y <= (po.y + si.y / 2) * b && pos.y > (po.y - si.y / 2) * b ){
					return;
				}else{
					Destroy(this.transform.gameObject);
				}
			}else{
				Destroy(this.transform.gameObject);
			}
		}
	}
}
