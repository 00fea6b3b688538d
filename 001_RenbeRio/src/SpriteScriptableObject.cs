/*
 * Asset holding a serialized list of sprites. Init builds a name-to-sprite lookup from it, because
 * Unity does not serialize Dictionary fields.
 */
using System;
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using Object = UnityEngine.Object;

public class SpriteScriptableObject: ScriptableObject {
    public List<Sprite> list = new List<Sprite>();
    public Dictionary<string, Sprite> nameSpriteDic = new Dictionary<string, Sprite>();

    public void ReadData(string dataDir)
    {
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so sprite names must be unique. Calling Init twice
    /// repeats every key.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < list.Count; i++)
        {
            nameSpriteDic.Add(list[i].name, list[i]);
        }
    }
}
