/*
 * Loads the RunFast Lua game through Lunity's GameSession as soon as this object starts.
 */
using UnityEngine;

public class GameStart_GP : MonoBehaviour
{
    void Start () {
        Lunity.GameSession.Instance.LoadGame("RunFast", "lua_main", "Lunity/LuaGameScene");
    }
}
