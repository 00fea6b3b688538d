/*
 * Routes key releases to handlers registered per key, though Update polls only Escape. Regist
 * creates one "KeyEventListen" listener object on first use and appends the event to its key's
 * list in the static map, which outlives that object. Handle first drops entries whose owner
 * object is gone. It then calls handlers from the newest backward until one returns true, so the
 * latest registration gets the first chance to consume the key.
 */
using System.Collections.Generic;
using UnityEngine;

class KeyEvent : MonoBehaviour
{
    public delegate bool KeyHandle();
    static GameObject KeyListenObj = null;
    static Dictionary<KeyCode, List<ObjectKeyEvent>> _map = new Dictionary<KeyCode, List<ObjectKeyEvent>>();
    public class ObjectKeyEvent
    {
        public GameObject obj;
        public KeyCode code;
        public KeyHandle handle;
        public ObjectKeyEvent() { }
        public ObjectKeyEvent(GameObject obj, KeyCode code, KeyHandle handle)
        {
            this.obj = obj;
            this.code = code;
            this.handle = handle;
        }
    }
    
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Handle(KeyCode.Escape);
        }
    }
    // 创建监听
    private static void CreateListen()
    {
        // Unity's null check also treats a destroyed object as null, so a new listener is created
        // once the old one has been destroyed.
        if (KeyListenObj != null) return;
        KeyListenObj = new GameObject("KeyEventListen");
        KeyListenObj.AddComponent<KeyEvent>();
    }
    // 注册按键事件
    public static void Regist(ObjectKeyEvent ev)
    {
        CreateListen();
        // 已经注册具体按键事件
        if (_map.ContainsKey(ev.code))
        {
            _map[ev.code].Add(ev);
        }
        // 没有此按键的具体事件
        else
        {
            List<ObjectKeyEvent> list = new List<ObjectKeyEvent>();
            list.Add(ev);
            _map.Add(ev.code, list);
        }
    }
    private static void Handle(KeyCode code)
    {
        if (!_map.ContainsKey(code))
        {
            return;
        }
        List<ObjectKeyEvent> remain = new List<ObjectKeyEvent>();
        foreach (ObjectKeyEvent el in _map[code])
        {
            if (el.obj == null)
            {
                remain.Add(el);
            }
        }
        foreach (ObjectKeyEvent el in remain)
        {
            _map[code].Remove(el);
        }
        int len = _map[code].Count;
        // Example: with handlers A, B and C registered in that order, if C returns false and B
        // returns true, A is never called.
        for (int e = len - 1; e >= 0; e--)
        {
            if (_map[code][e].handle())
            {
                break;
            }
        }
    }
}
