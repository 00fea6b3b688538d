/*
 * Lazily created single instance that maps sixteen chat codes to face indexes 0–15. It is used to
 * turn a face index into chat text and a code back into an index.
 */
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using UnityEngine;

class faceMessageConfig
{
    public Dictionary<string, int> Msg_Face;
    private faceMessageConfig()
    {
        Msg_Face = new Dictionary<string, int> { 
            {"/bye",0},
            {"/:P",1},
            {"/xx",2},
            {"/:)",3},
            {"/dig",4},
            {"/:@",5},
            {"/?",6},
            {"/]-|",7},
            {"/8-)",8},
            {"/:!",9},
            {"/:[",10},
            {"/wipe",11},
            {"/;@",12},
            {"/handclap",13},
            {"/:B",14},
            {"/:D",15}
        };
    }

    private static faceMessageConfig instance = null;//单例对象
    public static faceMessageConfig GetInstance()
    {
        if (instance == null)
        {
            instance = new faceMessageConfig();
        }
        return instance;
    }

    public bool getEmiByStr(string temp)
    {
        if (Msg_Face.ContainsKey(temp))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// This is an exact, case-sensitive key match: "/bye" gives 0, and an unknown string gives -1,
    /// which lies outside the face range. getEmiByStr makes the same test but only reports whether
    /// the key exists.
    /// </summary>
    public int getEmiIndex(string temp)
    {
        if (Msg_Face.ContainsKey(temp))
        {
            return Msg_Face[temp];
        }
        return -1;
    }
}
