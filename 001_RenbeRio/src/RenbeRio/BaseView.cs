/*
 * Wraps an instantiated UI panel prefab in a plain C# object and drives its lifetime. Construction
 * loads and instantiates the prefab, attaches a ViewHolder that points back to the view, and
 * leaves the panel inactive. Show goes through _DoShow, which picks a background from the prefab's
 * ViewParams, activates and animates the panel, binds or unbinds Escape, and calls the virtual
 * OnActive, OnPopUp and OnShow hooks in that order; after a hide it may ask PopUpViewManager for
 * the next popup. Notification handlers are recorded in mNotifyTable and registered with
 * BaseController, and tasks are forwarded to the assigned IController. Dispose and OnDestroy tear
 * the panel down and mark the view Closed.
 */
namespace RenbeRio
{
    using DG.Tweening;
    using JetBrains.Annotations;
    using RenbeRio;
    using RenbeRio.Helper;
    using RenbeRio.Helper.EventSystems;
    using RenbeRio.Modules;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Assertions;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    
    public class BaseView : IDisposable, IView
    {
        protected bool ResponseEscapeKey = true;
        /// <summary>
        /// When false, Click refuses to simulate clicks, and ViewHelper skips this view unless
        /// asked to include such views.
        /// </summary>
        public bool ListenUGUIOnClickEvent = true;
        private IController mController;
        /// <summary>
        /// Set by Dispose and OnDestroy; OnDestroy checks it so OnClose does not run a second time
        /// after Dispose.
        /// </summary>
        public bool Closed;
        /// <summary>
        /// True until the first Show(true); it lets that first show pass the repeat guard in
        /// _DoShow even though mHiding starts false.
        /// </summary>
        private bool mFirstShow = true;
        /// <summary>
        /// A subclass sets this to keep a hide of this view from triggering
        /// PopUpViewManager.ShowNext.
        /// </summary>
        protected bool DontShowPopUpView;
        /// <summary>
        /// Holds at most one handler per NotifyType, the first one added, although every handler is
        /// still registered with BaseController.
        /// </summary>
        protected Dictionary<NotifyType, Delegate> mNotifyTable = new Dictionary<NotifyType, System.Delegate>();
        /// <summary>
        /// Time.time in seconds of the latest show; until the first show it holds the construction
        /// time.
        /// </summary>
        private float mLastShowTime = Time.time;
        private ViewHolder mViewHolder;
        private GameObject mPrefabObj;
        /// <summary>
        /// Mirrors the last requested visibility; IsShowing also requires it, and Dispose clears
        /// it.
        /// </summary>
        internal bool mShowed;
        /// <summary>
        /// False after a show and true after a hide; together with mFirstShow it turns a repeated
        /// Show(true) or Show(false) into a no-op.
        /// </summary>
        private bool mHiding;
        
        /// <summary>
        /// _Init runs first so that mPrefab exists before the ViewHolder lookup. OnViewInit is then
        /// subscribed to INIT_VIEW, which fills that key in mNotifyTable.
        /// </summary>
        public BaseView(string name)
        {
            this._Init(name);
            this.mViewHolder = RenbeRio.Helper.UtilGameObject.GetOrAdd<ViewHolder>(this.mPrefab);
            this.mViewHolder.View = this;
            this.AddNotifyHandler(NotifyType.INIT_VIEW, new NotifyHandler<NotifyType>(this.OnViewInit));
        }
        
        public string TAG
        {
            get
            {
                return this.GetTAG();
            }
        }
        
        internal ViewHolder Holder
        {
            get
            {
                return this.mViewHolder;
            }
        }
        
        /// <summary>
        /// Empty hook that _DoShow calls on every show; the hide path always calls RemoveEscapeKey
        /// under the same TAG.
        /// </summary>
        protected virtual void RegistEscapeKey()
        {
        }
        
        /// <summary>
        /// Defaults parent to the panel root and hands _Refresh to TaskManager.CreatTask instead of
        /// running it inline.
        /// </summary>
        public void Refresh(System.Action callback = null, UnityEngine.GameObject parent = null)
        {
            if (parent == null)
            {
                parent = this.mPrefabObj;
            }
            TaskManager.Instance.CreatTask(this._Refresh(callback, parent), true, null);
        }
        
        /// <summary>
        /// Plays every LayoutGroupEffect under parent and passes the same callback to each, then
        /// yields once. With no effects this code never calls the callback; with two effects the
        /// callback is handed over twice.
        /// </summary>
        public System.Collections.IEnumerator _Refresh(System.Action callback, UnityEngine.GameObject parent)
        {
            if (parent == null)
            {
                parent = this.mPrefabObj;
            }
            if (parent != null)
            {
                // Without includeInactive, effects on inactive objects are not found.
                LayoutGroupEffect[] componentsInChildren = parent.GetComponentsInChildren<LayoutGroupEffect>();
                if (componentsInChildren != null)
                {
                    int i = 0;
                    while (i < componentsInChildren.Length)
                    {
                        LayoutGroupEffect effects = componentsInChildren[i];
                        if (effects != null)
                        {
                            effects.PlayEffect(callback, null);
                        }
                        i += 1;
                    }
                }
            }
            yield return null;
        }
        
        /// <summary>
        /// Binds Escape, keyed by TAG, to this panel. With autoClose the view hides itself through
        /// Show(false) before the callback runs; without it only the callback runs, and nothing
        /// happens when the callback is null.
        /// </summary>
        protected void RegisterEscapeKey(bool autoClose = true, [CanBeNull] HelperKeyEvent.KeyHandle callBack = null)
        {
            HelperKeyEvent.Regist(this.mPrefab, this.TAG, KeyCode.Escape, delegate ()
            {
                if (autoClose)
                {
                    this.Show(false, false, null);
                    if (callBack != null)
                    {
                        callBack();
                    }
                }
                else if (callBack != null)
                {
                    callBack();
                }
            });
        }
        
        /// <summary>
        /// Uses the same TAG and key as RegisterEscapeKey, so an override of GetTAG must return the
        /// same value at both calls.
        /// </summary>
        private void RemoveEscapeKey()
        {
            HelperKeyEvent.Remove(this.TAG, KeyCode.Escape);
        }
        
        internal GameObject mPrefab
        {
            get
            {
                return this.mPrefabObj;
            }
        }
        
        private void SetPrefab(GameObject obj)
        {
            this.mPrefabObj = obj;
        }
        
        /// <summary>
        /// Walks up go's parent chain until it reaches the panel root or runs out of parents. A
        /// null or destroyed go gives false. For example, panel/UI/Button gives true, and an object
        /// under another panel gives false. mPrefabObj must exist.
        /// </summary>
        public bool Contains(GameObject go)
        {
            if (go)
            {
                Transform transform = this.mPrefabObj.transform;
                Transform transform2 = go.transform;
                for (;;)
                {
                    if (!transform2)
                    {
                        break;
                    }
                    if (transform2 == transform)
                    {
                        return true;
                    }
                    transform2 = transform2.parent;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Instantiates the named prefab loaded with the Prefabs/UIPanel/ folder argument, runs
        /// OnInit, attaches the ViewHolder and renames the clone to name. OnInit runs before the
        /// ViewHolder is attached and before the rename, so inside it Name still carries Unity's
        /// "(Clone)" suffix. Exceptions inside the try are logged and swallowed.
        /// </summary>
        internal void _Init(string name)
        {
            try
            {
                this.mPrefabObj = UnityEngine.Object.Instantiate<GameObject>(ResourceManager.Instance.LoadPrefab(name, "Prefabs/UIPanel/", string.Empty));
                Eldeto.Common.Debugger.Log("View|Init| {0}/{1}", new object[]
                {
                    name, 
                    this.mPrefabObj != null
                });
                this.OnInit();
                this.mViewHolder = RenbeRio.Helper.UtilGameObject.GetOrAdd<ViewHolder>(this.mPrefabObj);
                this.mViewHolder.View = this;
                this.mPrefabObj.name = name;
            }
            catch (Exception ex)
            {
                DebugLog.LogErr(ex.ToString());
            }
            // These lines run even when the try failed, and they need mPrefabObj to be set.
            // component is null for a prefab without ViewParams, and InitUI then receives null.
            // Deactivating last keeps every new view hidden until Show(true).
            ViewParams component = this.mPrefabObj.GetComponent<ViewParams>();
            UIViewManager.Instance.InitUI(this.mPrefabObj, component);
            this.mPrefabObj.SetActive(false);
        }
        
        public bool IsShowing()
        {
            // All three conditions must hold. A panel shrunk by DoPrefabHideTween still counts as
            // showing, while a panel activated elsewhere without Show does not.
            return !(this.mPrefabObj == null) && this.mPrefabObj.activeSelf && this.mShowed;
        }
        
        public float LastShowTime
        {
            get
            {
                return this.mLastShowTime;
            }
            set
            {
                this.mLastShowTime = value;
            }
        }
        
        public string Name
        {
            get
            {
                // Empty string once the prefab is gone, for example after Dispose.
                return (!(this.mPrefabObj != null)) ? string.Empty : this.mPrefabObj.name;
            }
        }
        
        public string ViewName
        {
            get
            {
                // Uses the view object's ToString, not the prefab name, and is empty once the
                // prefab has been destroyed.
                return (!(this.mPrefabObj != null)) ? string.Empty : this.ToString();
            }
        }
        
        /// <summary>
        /// Sets the scale at once, with no animation. The hide variant shrinks the panel to zero
        /// but leaves it active and leaves mShowed unchanged.
        /// </summary>
        public void DoPrefabShowTween()
        {
            if (this.mPrefabObj != null)
            {
                this.mPrefabObj.transform.localScale = Vector3.one;
            }
        }
        
        public void DoPrefabHideTween()
        {
            if (this.mPrefabObj != null)
            {
                this.mPrefabObj.transform.localScale = Vector3.zero;
            }
        }
        
        /// <summary>
        /// mShowed is cleared first, so IsShowing is false even if OnClose throws. OnClose runs
        /// before the panel is destroyed, so overrides can still reach its children.
        /// DestroyImmediate removes the panel at once and mPrefab becomes null. Any exception is
        /// logged and the remaining steps are skipped.
        /// </summary>
        public void Dispose()
        {
            this.mShowed = false;
            try
            {
                this.OnClose();
                this.Closed = true;
                if (this.mPrefabObj != null)
                {
                    DebugLog.LogErr("View|Dispoase| prefab name = {0},{1}", new object[]
                    {
                        this.mPrefabObj.name, 
                        new System.Diagnostics.StackTrace()
                    });
                    UnityEngine.Object.DestroyImmediate(this.mPrefabObj);
                    this.SetPrefab(null);
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogErr(ex.ToString());
            }
        }
        
        public void Show(bool isShow = true, bool isPop = false, System.Action action = null)
        {
            this._DoShow(isShow, isPop, action);
        }
        
        /// <summary>
        /// Every visibility change passes through here. mFirstShow and mShowed change before the
        /// try, so if a step inside throws, those changes stay even though mHiding and the later
        /// steps do not run.
        /// </summary>
        private void _DoShow(bool show, bool isPop = false, System.Action hideCB = null)
        {
            DebugLog.Log("View|Show| {0}:{1}", new object[]
            {
                show, 
                this.ViewName
            });
            // Repeat guard, traced: a new view's Show(true) passes via mFirstShow; a second
            // Show(true) returns early; Show(false) passes and sets mHiding; another Show(false)
            // returns; Show(true) passes again because mHiding is true. A hide before any show
            // also passes.
            if (show)
            {
                if (!this.mFirstShow && !this.mHiding)
                {
                    return;
                }
                if (this.mFirstShow)
                {
                    this.mFirstShow = false;
                }
            }
            else if (this.mHiding)
            {
                return;
            }
            else
            {
                // On a hide, HelperWebSN.RemoveCallBack runs here before anything else and runs
                // again once the panel is hidden.
                HelperWebSN.RemoveCallBack();
            }
            this.mShowed = show;
            try
            {
                if (this.mPrefabObj != null)
                {
                    if (show)
                    {
                        // Each show picks the shared background from the prefab's ViewParams.Type.
                        // A prefab without ViewParams hides the UI background, and a Type not
                        // listed in the switch leaves the background unchanged.
                        ViewParams component = this.mPrefabObj.GetComponent<ViewParams>();
                        if (component != null)
                        {
                            switch (component.Type)
                            {
                                case ViewParams.BGType.Common:
                                    Singleton<HelperSetBG>.Instance.SetCommonBG();
                                    break;
                                case ViewParams.BGType.Launch:
                                    Singleton<HelperSetBG>.Instance.SetLaunchBG();
                                    break;
                                case ViewParams.BGType.HallRandom:
                                    Singleton<HelperSetBG>.Instance.SetRandomBG(false, false);
                                    break;
                                case ViewParams.BGType.Splash:
                                    Singleton<HelperSetBG>.Instance.SetSplashBG();
                                    break;
                                case ViewParams.BGType.GameLoading:
                                    // The GameLoading background uses the game id currently
                                    // selected in JYHallModel.
                                    Singleton<HelperSetBG>.Instance.SetGameLoadingBG(JYHallModel.Singleton.SelectGameId);
                                    break;
                                case ViewParams.BGType.Table:
                                    Singleton<HelperSetBG>.Instance.SetTableBG();
                                    break;
                                case ViewParams.BGType.Room:
                                    Singleton<HelperSetBG>.Instance.SetRoomBG();
                                    break;
                            }
                        }
                        else
                        {
                            Singleton<HelperSetBG>.Instance.HideUIBG();
                        }
                    }
                    if (show)
                    {
                        // The panel is activated before SetAsLastSibling, which draws it above its
                        // siblings, and before DoShowAnim, which looks up its UI child.
                        this.mPrefabObj.SetActive(true);
                        this.mPrefabObj.transform.SetAsLastSibling();
                        this.RegistEscapeKey();
                        this.DoShowAnim();
                    }
                    else
                    {
                        this.RemoveEscapeKey();
                        // DoHideAnim only deactivates the panel; no hide tween runs.
                        this.DoHideAnim();
                    }
                    this.mHiding = !show;
                    if (show)
                    {
                        this.LastShowTime = Time.time;
                    }
                    if (!show)
                    {
                        HelperWebSN.RemoveCallBack();
                    }
                    // Hook order on show: OnActive(true), then OnPopUp only when isPop, then
                    // OnShow(true). On hide: OnActive(false), then OnShow(false), then hideCB.
                    this.OnActive(show);
                    if (show && isPop)
                    {
                        this.OnPopUp();
                    }
                    this.OnShow(show);
                    if (!show)
                    {
                        if (hideCB != null)
                        {
                            hideCB();
                        }
                        // The next popup is offered only when all of these hold: no stacked view,
                        // the hall scene is current, panels are not being destroyed, all UI is not
                        // being hidden, at most one UI is still listed as showing, this view
                        // allows popups, and the popup manager can pop.
                        if (!Singleton<UIViewManager>.Instance.HasStackView)
                        {
                            if (HelperScene.CurrentIsHallScene())
                            {
                                if (!Singleton<UIViewManager>.Instance.IsDestroyingPanels)
                                {
                                    if (!Singleton<UIViewManager>.Instance.IsHidingAllUI)
                                    {
                                        if (Singleton<UIViewManager>.Instance.GetShowingUIs().Count <= 1)
                                        {
                                            if (!this.DontShowPopUpView)
                                            {
                                                if (Singleton<PopUpViewManager>.Instance.CanPop)
                                                {
                                                    Singleton<PopUpViewManager>.Instance.ShowNext();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogErr(ex.ToString());
            }
        }
        
        private void DoShowAnim()
        {
            // Without a direct child named UI, the show has no animation.
            Transform transform = this.mPrefabObj.transform.Find("UI");
            if (transform)
            {
                // The scale goes from 0.7 to 1 over 0.2 seconds with OutBack easing, which
                // overshoots a little before it settles. Each SeltanoTextOutLine under UI gets
                // ResetLastLossyScale once the scale is reset to 0.7.
                transform.localScale = Vector3.one * 0.7f;
                transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack).OnComplete(null);
                SeltanoTextOutLine[] componentsInChildren = transform.GetComponentsInChildren<SeltanoTextOutLine>();
                foreach (SeltanoTextOutLine seltanoTextOutLine in componentsInChildren)
                {
                    seltanoTextOutLine.ResetLastLossyScale();
                }
            }
        }
        
        private void DoHideAnim()
        {
            this.mPrefabObj.SetActive(false);
        }
        
        /// <summary>
        /// Simulates a click on a descendant, and the search skips inactive objects. A missing
        /// child logs a warning and returns false, and so does a view with ListenUGUIOnClickEvent
        /// off. Otherwise HelperClick is notified first, then OnClick is sent to every script on
        /// the child; a child with no receiver is not an error.
        /// </summary>
        public bool Click(string name)
        {
            GameObject child = this.GetChild(name, null, true);
            if (child == null)
            {
                DebugLog.LogWar(string.Format("View|Click| {0} of {1} error!", name, this.mPrefabObj.name));
                return false;
            }
            if (!this.ListenUGUIOnClickEvent)
            {
                return false;
            }
            Singleton<HelperClick>.Instance.OnClicked(child);
            child.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            return true;
        }
        
        public virtual void OnInit()
        {
        }
        
        public virtual void OnCreate()
        {
        }
        
        public virtual void OnActive(bool v)
        {
        }
        
        public virtual void OnShow(bool v)
        {
        }
        
        public virtual void OnClose()
        {
        }
        
        /// <summary>
        /// OnClose runs here only if Dispose has not already marked the view Closed, so OnClose
        /// runs once on either path. If the prefab is already gone, ViewName is empty, and
        /// UIViewManager.Remove receives that empty name.
        /// </summary>
        public virtual void OnDestroy()
        {
            if (!this.Closed)
            {
                this.OnClose();
            }
            DebugLog.LogErr("View|OnDestroy| {0}/{1} Closed={2}", new object[]
            {
                this.ViewName, 
                base.GetType(), 
                this.Closed
            });
            this.Closed = true;
            UIViewManager.Instance.Remove<BaseView>(this.ViewName, this);
        }
        
        public virtual void OnPopUp()
        {
        }
        
        /// <summary>
        /// Lookup order: first a direct child or path through Transform.Find. If that fails, the
        /// first T anywhere below obj, inactive included, whose object has the given name. If the
        /// found transform has no children, its own T is returned. Otherwise num counts every T
        /// visited, matching or not, and a hit needs both the name and num == index; the count
        /// restarts for the GetComponentsInChildren pass, which also covers the transform itself.
        /// The result is null when nothing matches.
        /// </summary>
        protected T GetChild<T>(string name, GameObject obj = null, int index = 0) where T : MonoBehaviour
        {
            if (obj == null)
            {
                obj = this.mPrefabObj;
            }
            Transform transform = obj.transform.Find(name);
            if (transform == null)
            {
                foreach (T t in obj.GetComponentsInChildren<T>(true))
                {
                    if (t.gameObject.name == name)
                    {
                        return t;
                    }
                }
            }
            else
            {
                if (transform.childCount == 0)
                {
                    return transform.GetComponent<T>();
                }
                int num = 0;
                foreach (T t2 in transform.GetComponents<T>())
                {
                    if (t2.gameObject.name == name && num == index)
                    {
                        return t2;
                    }
                    num++;
                }
                num = 0;
                foreach (T t3 in transform.GetComponentsInChildren<T>(true))
                {
                    if (t3.gameObject.name == name && num == index)
                    {
                        return t3;
                    }
                    num++;
                }
            }
            return default(T);
        }
        
        protected GameObject FindChild(string name)
        {
            // Only a direct child or path is checked, with no deep search, so a deeper object is
            // not found.
            Transform transform = this.mPrefabObj.transform.Find(name);
            if (transform == null)
            {
                return null;
            }
            return transform.gameObject;
        }
        
        protected T FindChild<T>(string name) where T : Component
        {
            Transform transform = this.mPrefabObj.transform.Find(name);
            if (transform == null)
            {
                return default(T);
            }
            T component = transform.GetComponent<T>();
            return component;
        }
        
        /// <summary>
        /// Deep search through DoFind; a miss logs a warning and returns null.
        /// </summary>
        public GameObject GetChild(string name, GameObject obj = null, bool needActive = false)
        {
            if (obj == null)
            {
                obj = this.mPrefabObj;
            }
            GameObject gameObject = this.DoFind(obj, name, needActive);
            if (gameObject == null)
            {
                DebugLog.LogWar("View|GetChild| " + obj.name + "is not find child of:" + name);
            }
            return gameObject;
        }
        
        /// <summary>
        /// First tries name as a direct child or path of parent, then goes depth-first through the
        /// children in order and returns the first hit. With needActive, an inactive direct match
        /// is ignored and inactive children are never descended into.
        /// </summary>
        private GameObject DoFind(GameObject parent, string name, bool needActive = false)
        {
            Transform transform = parent.transform.Find(name);
            if (transform != null && (!needActive || transform.gameObject.activeSelf))
            {
                return transform.gameObject;
            }
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                Transform child = parent.transform.GetChild(i);
                if (!needActive || child.gameObject.activeSelf)
                {
                    GameObject gameObject = this.DoFind(child.gameObject, name, needActive);
                    if (gameObject)
                    {
                        return gameObject;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// The default only logs.
        /// </summary>
        public virtual void UpdateView(NotifyType notifyType, object obj)
        {
            DebugLog.Log("*DEFAULT* BaseView.UpdateView for {0}", new object[]
            {
                this
            });
        }
        
        public virtual void GetViewInfo(ref object obj)
        {
            DebugLog.LogErr("XXX default BaseView.GetViewInfo for {0}", new object[]
            {
                this
            });
        }
        
        public virtual void OnViewInit(NotifyType nt)
        {
        }
        
        public virtual void OnClick(GameObject obj, BaseEventData eventData)
        {
        }
        
        public void AddNotifyHandler(NotifyType notifyType, NotifyHandler<NotifyType> handler)
        {
            this.AddNotifyHandler<NotifyType>(notifyType, handler);
        }
        
        /// <summary>
        /// A second handler for the same NotifyType is registered with BaseController but not
        /// recorded in mNotifyTable. Because the constructor adds OnViewInit for INIT_VIEW, that
        /// key already holds OnViewInit unless it has been removed.
        /// </summary>
        public void AddNotifyHandler<T>(NotifyType notifyType, NotifyHandler<T> handler)
        {
            if (!this.mNotifyTable.ContainsKey(notifyType))
            {
                this.mNotifyTable.Add(notifyType, handler);
            }
            BaseController.AddNotifyHandler<T>(notifyType, handler);
        }
        
        /// <summary>
        /// The handler is removed from BaseController, and the type's mNotifyTable entry whichever
        /// handler is passed.
        /// </summary>
        public void DelNotifyHandler<T>(NotifyType notifyType, NotifyHandler<T> handler)
        {
            if (this.mNotifyTable.ContainsKey(notifyType))
            {
                this.mNotifyTable.Remove(notifyType);
            }
            BaseController.DelNotifyHandler<T>(notifyType, handler);
        }
        
        public void DelNotifyHandler(NotifyType notifyType, NotifyHandler<NotifyType> handler)
        {
            if (this.mNotifyTable.ContainsKey(notifyType))
            {
                this.mNotifyTable.Remove(notifyType);
            }
            BaseController.DelNotifyHandler<NotifyType>(notifyType, handler);
        }
        
        public void DelNotifyHandler(NotifyType notifyType, Delegate handler)
        {
            if (this.mNotifyTable.ContainsKey(notifyType))
            {
                this.mNotifyTable.Remove(notifyType);
            }
            BaseController.DelNotifyHandler(notifyType, handler);
        }
        
        /// <summary>
        /// These static helpers forward to HelperUI and do not use this view's panel.
        /// </summary>
        public static string GetInputValue(string name)
        {
            return HelperUI.GetInputValue(name);
        }
        
        public static void SetInputValue(string name, string value)
        {
            HelperUI.SetInputValue(name, value);
        }
        
        public static InputField GetInput(string name)
        {
            return HelperUI.GetInput(name);
        }
        
        public static GameObject GetPanel(string name)
        {
            return HelperUI.GetPanel(name);
        }
        
        public static GameObject GetButton(string name)
        {
            return HelperUI.GetButton(name);
        }
        
        public static SpriteRenderer GetSprite(string name)
        {
            return HelperUI.GetSprite(name);
        }
        
        public static GameObject ShowPrefabUI(string name, Transform parent)
        {
            return HelperUI.ShowPrefabUI(name, parent);
        }
        
        /// <summary>
        /// The default Escape key TAG is the runtime type name, so two instances of one view class
        /// share it.
        /// </summary>
        protected virtual string GetTAG()
        {
            return base.GetType().Name;
        }
        
        /// <summary>
        /// The setter calls RegView on the new value, so assigning null throws. DoTask,
        /// StartMessenger and StopMessenger need a controller assigned first.
        /// </summary>
        protected IController Controller
        {
            get
            {
                return this.mController;
            }
            set
            {
                this.mController = value;
                this.mController.RegView(this);
            }
        }
        
        protected virtual void OnNotifyAll(NotifyType notifyType)
        {
        }
        
        protected virtual bool DoTask(TaskType taskType, object obj = null)
        {
            // Returns the controller's result.
            return this.Controller.DoTask(taskType, obj);
        }
        
        protected virtual bool DoTask(TaskType taskType, params object[] args)
        {
            return this.Controller.DoTask(taskType, args);
        }
        
        protected virtual void StartMessenger()
        {
            this.Controller.StartMessenger();
        }
        
        protected virtual void StopMessenger()
        {
            this.Controller.StopMessenger();
        }
        
        /// <summary>
        /// Needs no instance and no controller.
        /// </summary>
        public static void DoTaskStatic(TaskType taskType, object obj = null)
        {
            BaseController.DoTaskStatic(taskType, obj);
        }
    }
}
