/*
 * Wires up two start buttons in the test hall. Each button loads a different Lua game through the
 * shared GameSession singleton, using the same entry name and the same Lua game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Lunity;

public class LuaTestHallBehaviour : MonoBehaviour {
	
	void Start () {
		
		GameObject startButtonObj1 = GameObject.Find("Canvas/StartButton1");
		Button startButtonComp1 = startButtonObj1.GetComponent<Button>();
		startButtonComp1.onClick.AddListener(() => {
			GameObject textButtonObj = GameObject.Find("Canvas/StartButton1/Text");
			Text textButtonComp = textButtonObj.GetComponent<Text>();
			textButtonComp.text = "Loading..";
			// The button is disabled before loading, so a second click cannot start another load
			// while the first one is running.
			startButtonComp1.interactable = false;
			
			var gs = GameSession.Instance;
			gs.LoadGame("TestGameAlpha", "lua_main", "Lunity/LuaGameScene");
		});
		
		GameObject startButtonObj2 = GameObject.Find("Canvas/StartButton2");
		Button startButtonComp2 = startButtonObj2.GetComponent<Button>();
		startButtonComp2.onClick.AddListener(() => {
			GameObject textButtonObj = GameObject.Find("Canvas/StartButton2/Text");
			Text textButtonComp = textButtonObj.GetComponent<Text>();
			textButtonComp.text = "Loading..";
			startButtonComp2.interactable = false;
			
			var gs = GameSession.Instance;
			gs.LoadGame("HHDN", "lua_main", "Lunity/LuaGameScene");
		});
	}
}
