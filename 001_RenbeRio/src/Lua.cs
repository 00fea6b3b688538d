/*
 * Declares plain data holders. LuaValueInfo is exposed to Lua and carries a value's name, type and
 * text, and SearchValueInfo pairs a raw value and key with one.
 */
using RenbeRio;
using RenbeRio.Helper;
using Lunity;
using SLua;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
using RenbeRio.Components;
using RenbeRio.Res;

[CustomLuaClass]
public class LuaValueInfo
{
    public string name;
    public string valueType;
    public string valueStr;
    public bool isValue = false;
}

public class SearchValueInfo
{
    public object value;
    public string key;
    public LuaValueInfo luaValueInfo;
}
