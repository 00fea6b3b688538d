using UnityEngine;

public class SpriteAnimo : MonoBehaviour {

	public Sprite[] Sprites;
	public float speed;
	// Use this for initialization
	void Start () {
		spriterenderer = GetComponent<UnityEngine.UI.Image>();
	}
	
	// Update is called once per frame
	void Update () {
		// speed is in frames per second. For example, speed 10 with 4 sprites at t = 1.25 gives 12
		// % 4 = frame 0.
		int index = (int)(Time.time * speed) % Sprites.Length;  
		spriterenderer.sprite = Sprites[index];
	}
	
	private UnityEngine.UI.Image spriterenderer;
}
