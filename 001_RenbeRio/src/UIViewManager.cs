/*
 * Singleton registry of UI views keyed by prefab name, where each name holds a list of views that
 * may be of different types. CreateUI and ShowUI look a view up by name and type, and they
 * construct and register one only when none is found. Put replaces an earlier view of the same
 * type under that name. A separate back stack holds views hidden by Push, which ShowPop restores.
 * Canvas lookups search a fixed list of object names on every call, and the destroy and hide-all
 * methods raise flags that can be read while they run.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using System.Linq;
using System.Diagnostics;

using UnityEngine;
using RenbeRio;

class UIViewManager : Singleton<UIViewManager>
{

    /// <summary>
    /// Back stack: Push hides a view and stores it here; Pop and ShowPop take it off again.
    /// </summary>
    Stack<BaseView> mViewsStack = new Stack<BaseView>();
    /// <summary>
    /// Views by prefab name; after Put, a name holds at most one non-null view of any given type.
    /// </summary>
    IDictionary<string, List<BaseView>> mCollections = new Dictionary<string, List<BaseView>>();
    /// <summary>
    /// Disposed and cleared only when DestroyAll is called with includeScene set.
    /// </summary>
    List<BaseView> mViewScene = new List<BaseView>();

    string[] mainCanvasNames = new[]
    {
        "Canvas",
        "MainCanvas",
        "Canvas/Canvas",
    };


    /// <summary>
    /// Returns the first object, found by the names in order, that carries a Canvas, or null;
    /// GameObject.Find only finds active objects.
    /// </summary>
    GameObject GetMainCanvas()
    {
        foreach (var name in mainCanvasNames)
        {
            GameObject go = GameObject.Find(name);
            if (go != null && go.GetComponent<Canvas>() != null)
            {
                return go;
            }
        }
        return null;
    }

    public RectTransform GetRootCanvasTrans()
    {
        return GetMainCanvas().GetComponent<RectTransform>();
    }

    public UIBG GetUIBG()
    {
        var canvas = GetMainCanvas().transform;
        GameObject bgObj = canvas.Find("UGUIPanels/BG_UI").gameObject;
        return bgObj.GetComponent<UIBG>();
    }

    public UIBG GetUILandBG()
    {
        var canvas = GetMainCanvas().transform;
        GameObject bgObj = canvas.Find("UGUIPanels/BG").gameObject;
        return bgObj.GetComponent<UIBG>();
    }

    public Canvas GetRootCanvas()
    {
        return GetMainCanvas().GetComponent<Canvas>();
    }

    public RectTransform GetPanelRoot(){
        return  GetMainCanvas().transform.Find("UGUIPanels/Panels").GetComponent<RectTransform>();
    }

    public void InitUI(GameObject ui, ViewParams holder)
    {
        try
        {
            // Puts the view under the panel root as the last sibling, so it draws above the other
            // panels, and resets scale, position and size to fill the root; any exception is
            // logged, not thrown.
            ui.transform.SetParent(GetPanelRoot());
            ui.transform.SetAsLastSibling();
            ui.transform.localScale = Vector3.one;
            ui.transform.localPosition = Vector3.zero;
            ui.GetComponent<RectTransform>().sizeDelta = GetPanelRoot().sizeDelta;
        }
        catch (Exception ex)
        {
            DebugLog.LogErr(ex.ToString());
        }
    }

    protected override void OnDispose()
    {
        DestroyAll();
    }

    T _CreateUI<T>(string name) where T : BaseView
    {
        // Views are built with the prefab name as the only constructor argument.
        T t = (T)Activator.CreateInstance(typeof(T), name) as T;
        return t;
    }

    /// <summary>
    /// 创建UI
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public T CreateUI<T>(string name) where T : BaseView
    {
        // Returns an existing view of type T under this name when one exists; otherwise it builds
        // one, clears Closed, runs OnCreate and registers the view even if OnCreate threw, because
        // that exception is only logged.
        T t = Get<T>(name);
        if (t == null)
        {
            t = _CreateUI<T>(name);
            try
            {
                t.Closed = false;
                t.OnCreate();
            }
            catch (Exception ex)
            {
                RenbeRio.DebugLog.LogErr(ex.ToString(), ex.StackTrace);
            }

            Put(name, t);
        }
        return t;
    }
    public T GetOrCreate<T>(string name) where T : BaseView
    {
        return CreateUI<T>(name);
    }

    public IEnumerable<BaseView> Values
    {
        // Walks every list lazily and skips null entries; changing mCollections or its lists while
        // this is enumerated throws.
        get
        {
            foreach (var uis in mCollections.Values)
                foreach (var ui in uis)
                {
                    if (ui == null)
                        continue;
                    yield return ui;
                }
        }
    }

    /// <summary>
    /// Returns the first view of type T under any name, in enumeration order, whether or not it is
    /// showing.
    /// </summary>
    public T Get<T>() where T : BaseView
    {
        foreach (var ui in Values)
        {
            if (ui is T)
                return ui as T;
        }
        return null;
    }

    public BaseView Get(string name)
    {
        List<BaseView> uis;
        if (mCollections.TryGetValue(name, out uis))
        {
            // Only the first view registered under the name is returned.
            if(uis.Count > 0)
                return uis[0];
        }
        return null;
    }

    public BaseView GetShowing(string name)
    {
        List<BaseView> uis;
        if (mCollections.TryGetValue(name, out uis))
        {
            if (uis.Count > 0)
            {
                for (int i = 0; i < uis.Count; i++)
                {
                    if (uis[i].IsShowing())
                    {
                        return uis[i];
                    }
                }

            }
            
        }
        return null;
    }

    public T GetShowing<T>() where T : BaseView
    {
        foreach(var ui in Values)
        {
            T t = ui as T;
            if (t == null) continue;
            if (!t.IsShowing()) continue;
            return t;
        }
        return null;
    }

    /// <summary>
    /// Reused buffer: each GetShowingUIs call clears and refills it, so a list returned earlier
    /// changes too.
    /// </summary>
    List<BaseView> temp = new List<BaseView>();
    /// <summary>
    /// 返回 Showing 类型的UI
    /// </summary>
    /// <returns></returns>
    public List<BaseView> GetShowingUIs()
    {
        temp.Clear();
        foreach (var ui in Values)
        {
            var t = ui;
            if (t == null) continue;
            if (!t.IsShowing()) continue;
            temp.Add(t);
        }
        return temp;
    }

    public T Get<T>(string name) where T : BaseView
    {
        List<BaseView> uis;
        if (mCollections.TryGetValue(name, out uis))
        {
            for (int i = 0; i < uis.Count; i++)
            {
                if (uis[i] == null) continue;
                if (uis[i] is T) return uis[i] as T;
            }
        }
        return null;
    }

    public IEnumerable<BaseView> SameNames(string name)
    {
        List<BaseView> uiList;
        if(mCollections.TryGetValue(name, out uiList))
        {
            foreach (var view in uiList)
            {
                if (view == null) continue;
                yield return view;
            }
        }
    }


    public void Remove<T>(string name, T ui) where T : BaseView
    {
        List<BaseView> uis;
        if (mCollections.TryGetValue(name, out uis))
        {
            uis.Remove(ui);
        }
    }

    /// <summary>
    /// When the name already exists, views of type T or a subclass are removed and disposed before
    /// t is added. When called from CreateUI, no such view exists, so nothing is disposed there.
    /// </summary>
    public void Put<T>(string name,T t) where T:BaseView
    {
        List<BaseView> uis;
        if (!mCollections.TryGetValue(name, out uis))
        {
            uis = new List<BaseView>();
            mCollections[name] = uis;
        }
        else
        {
            for(int i = 0; i < uis.Count; i++)
            {
                var u = uis[i];
                if (u == null) continue;

                if(u is T)
                {
                    uis.Remove(u);
                    u.Dispose();
                }
            }
        }
        uis.Add(t);
    }

    public T GetUI<T>(GameObject itemObj) where T : BaseView
    {
        if (itemObj != null)
        {

            // Finds the ViewHolder on the object or its nearest ancestor and returns its view cast
            // to T, or null when the cast fails.
            ViewHolder holder = itemObj.GetComponentInParent<ViewHolder>();
            if (holder != null)
            {
                return holder.View as T;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据预设名字获取正在运行的UI对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    public T GetShowing<T>(string name) where T : BaseView
    {
        var uis = SameNames(name);
        foreach (var u in uis)
        {
            if (u == null) continue;
            if (u is T && u.IsShowing())
            {
                return u as T;
            }
        }
        return null;
    }

    /// <summary>
    /// 显示一个ui，如果ui未被创建则创建一个新的，否则直接显示
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <param name="isPop"></param>
    /// <returns></returns>
    public T ShowUI<T>(string name, bool isPop = false) where T : BaseView
    {
        T t = CreateUI<T>(name);
        if (t != null)
        {
            // Logs the type and the current call stack whenever one of these two view types is
            // shown.
            if(t is RenbeRio.Modules.JYAutoLoginView || t is RenbeRio.Modules.StartupView)
            {
                DebugLog.Log("{0}| {1}",typeof(T),  new StackTrace());
            }
            t.Show(true, isPop);
        }

        return t;
    }



    /// <summary>
    /// 隐藏UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public T HideUI<T>(bool skipItween = false) where T : BaseView
    {
        // Hides only the first view of type T found under any name; other views of that type are
        // left as they are.
        T t = Get<T>();
        if (t != null)
        {
            t.Show(false, skipItween);
        }

        return t;
    }

    public void HideAllUIWithSamePrefab(string name, bool skipItween = false)
    {
        var uis = SameNames(name);
        foreach(var ui in uis)
        {
            if (ui == null) continue;
            ui.Show(false, skipItween);
        }
    }

    /// <summary>
    /// 根据预设名称隐藏UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <param name="skipItween"></param>
    /// <returns></returns>
    public T HideUI<T>(string name, bool skipItween = false) where T : BaseView
    {
        T t = Get<T>(name);
        if (t != null)
        {
            t.Show(false, skipItween);
        }

        return t;
    }




    /// <summary>
    /// 清空StackView
    /// </summary>
    public void StackClean()
    {
        mViewsStack.Clear();
    }

    /// <summary>
    /// 压入一个BaseView
    /// </summary>
    /// <param name="t"></param>
    public BaseView Push(BaseView t)
    {
        if (t != null)
        {
            // A push of the view already on top is ignored with a warning, so the same view never
            // sits twice in a row; it can still appear deeper in the stack.
            if(mViewsStack.Count > 0 && t == mViewsStack.Peek())
            {
                DebugLog.LogWar(string.Format("UI {0} push self one more!~~", t.Name)); 
                return t;
            }

            mViewsStack.Push(t);

            t.Show(false, true);
        }
        return t;
    }

    /// <summary>
    /// 压入一个BaseView
    /// </summary>
    /// <param name="name"></param>
    public T Push<T>(string name) where T : BaseView
    {
        T t = Get<T>(name);
        Push(t);
        return t;
    }



    public BaseView Last()
    {
        if (mViewsStack.Count == 0) return null;
        return mViewsStack.Peek();
    }

    /// <summary>
    /// 弹出Stack,需要判断HasStackView
    /// </summary>
    /// <returns></returns>
    public BaseView Pop()
    {
        // Returns null on an empty stack instead of throwing as Stack.Pop does.
        if (mViewsStack.Count == 0) return null;
        BaseView _ui = mViewsStack.Pop();
        return _ui;
    }

    /// <summary>
    /// 是否有Stack里压入的View
    /// </summary>
    public bool HasStackView { get { return mViewsStack.Count > 0; } }




    public bool IsDestroyingPanels { get; private set; } = false;

    /// <summary>
    /// Shows the top of the back stack again unless it is lastUI, which then stays on the stack; an
    /// empty stack does nothing.
    /// </summary>
    public void ShowPop(BaseView lastUI)
    {
        var ui = Last();
        if (ui == null) return;
        if (ui == lastUI) return;
        ui = Pop();
        ui.Show(true, true);
    }

    public void ShowPop<T>(BaseView lastUI,string alternativeViewPrefab) where T:BaseView
    {
        // Does nothing while HideAllUI is running. When the stack is empty outside a game scene,
        // the fallback view named alternativeViewPrefab is shown instead.
        if(IsHidingAllUI)
        {
            return;
        }
        var ui = Last();
        if (ui == null)
        {
            if (!HelperScene.CurrentIsGameScene())
            {
                ShowUI<T>(alternativeViewPrefab);
            }
            return;
        }
        if (ui == lastUI) return;
        ui = Pop();
        ui.Show(true, true);
    }

    public void Destroy(string name)
    {
        // Disposes every non-null view under the name, then removes the whole entry.
        IsDestroyingPanels = true;
        var uis = SameNames(name);
        
        foreach (var u in uis)
        {
            if (u == null) continue;
            u.Dispose();
        }
        mCollections.Remove(name);

        IsDestroyingPanels = false;
    }

    /// <summary>
    /// 销毁某个UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    public void Destroy<T>(string name) where T : BaseView
    {
        IsDestroyingPanels = true;
        // Only the first view of type T is disposed and removed; the name's entry stays even when
        // its list becomes empty.
        BaseView ui = Get<T>(name);
        if (ui != null)
        {
            ui.Dispose();
            Remove(name, ui);
        }
        IsDestroyingPanels = false;
    }

    /// <summary>
    /// 销毁所有UI
    /// </summary>
    public void DestroyAll(bool includeScene = false)
    {
        // Closes the web view and clears the back stack before disposing the views; scene views
        // are kept unless includeScene is true.
        IsDestroyingPanels = true;
        HelperWebView.Close();
        StackClean();
        foreach (var uis in mCollections.Values)
        {
            foreach (var ui in uis)
            {
                ui.Dispose();
            }
            uis.Clear();
        }
        mCollections.Clear();
        if (includeScene)
        {
            foreach (var scene in mViewScene)
            {
                scene.Dispose();
            }
            mViewScene.Clear();
        }

        IsDestroyingPanels = false;
    }

    #region for UIBlocker
    /// <summary>
    /// 关闭除了指定界面的所有界面
    /// </summary>
    /// <param name="prefabName"></param>
    public void HideOtherUI(string prefabName)
    {
        foreach (var ui in Values)
        {
            // Hides every showing view whose Name differs from prefabName, using the
            // single-argument Show.
            if (ui.Name.Equals(prefabName)) continue;
            if (ui.IsShowing())
            {
                ui.Show(false);
            }
        }
    }

    /// <summary>
    /// 多个
    /// </summary>
    /// <param name="UINames"></param>
    public void HideOtherUI(params object[] UINames)
    {
        foreach (var ui in Values)
        {
            // A view is skipped when any of the given objects Equals its ViewName.
            bool skiped = UINames.Any(t => t.Equals(ui.ViewName));
            if (skiped) continue;
            if (ui.IsShowing())
            {
                ui.Show(false);
            }
        }
    }

    /// <summary>
    /// 当前最后显示的UI
    /// </summary>
    /// <returns></returns>
    BaseView _GetLastShowUI(BaseView except = null)
    {
        // Picks the showing view with the largest LastShowTime; a view whose LastShowTime is 0 or
        // less is never picked, and on a tie the first one found is kept.
        BaseView ui = null;
        float showTime = 0;
        foreach (var ut in Values)
        {
            if (ut == except)
                continue;
            if (ut.IsShowing() && ut.LastShowTime > showTime)
            {
                ui = ut;
                showTime = ut.LastShowTime;
            }
        }
        return ui;
    }


    public bool IsHidingAllUI { get; private set; } = false;
    public void HideAllUI()
    {
        // The flag makes ShowPop<T> return early while views are hidden; clearing the stack first
        // means nothing hidden here is restored later.
        IsHidingAllUI = true;
        mViewsStack.Clear();
        foreach (var view in Values)
        {
            if (view == null)
                continue;
            view.Show(false, false);
        }
        HelperWebView.Close();
        IsHidingAllUI = false;
    }

    public void HideLastShow()
    {
        // Hides only the view shown most recently, as judged by LastShowTime.
        var ui = _GetLastShowUI();
        if (ui != null)
            ui.Show(false);
    }

    #endregion
}
