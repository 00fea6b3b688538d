using UnityEngine;
using Eldeto.Common;

//游戏开始，显示游戏
public class GameStart : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Hands control to Lunity's GameSession as soon as this object starts.
        Lunity.GameSession.Instance.LoadGame("RunFast", "lua_main", "Lunity/LuaGameScene", null);
    }
}
