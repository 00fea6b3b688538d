/*
 * Drives a pop-out button menu. On start it records its own local position as the anchor, lays the
 * buttons out in a line along one direction, then tweens them all back to the anchor and hides
 * them. ClickBtnList toggles between the two states with DOTween: it slides each button out to (i
 * + 1) * _distance from the anchor, or back onto it, and rotates _Img to -180 or 0 degrees.
 * MoveState is shared by both directions and blocks new toggles until a tween completes. ClickExit
 * uses PlayControl's game state to choose between a tips panel and returning to the hall.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class ButtonList : MonoBehaviour {

	//菜单面板
	public enum Move_Dirction
	{
		Up,Down,Left,Right
	}
	public enum NeedBg
	{
		Yes,No
	}

	public List<GameObject> _Button_List;
	public GameObject _Img;
	public GameObject _Img_BG;
	public Move_Dirction _dirction;
	public float _distance;
	public float _Img_Change_pix;

	//做动画所耗时间
	public float _Ani_time = 0.66f;

	//出现和隐藏的顺序
	public Ease _MoveWay = Ease.Linear;
	//备份尺寸大小
	private Vector2 oldSize;
	//是否需要背景图片
	public NeedBg _need = NeedBg.No;

	/// <summary>
	/// Set while a slide tween runs, and cleared by each tween's onComplete. ClickBtnList,
	/// ShowListOut and ShowListIn return early while it is true.
	/// </summary>
	protected bool MoveState = false;

	//玩家现在打开还是关闭菜单
	private bool InOrOut_State = true;
	/// <summary>
	/// Local position of this menu object, captured in Start. Every button position is an offset
	/// from it, so Start must run before any toggle.
	/// </summary>
	private Vector3 _ForcePoint;

	void Start(){
		_ForcePoint = this.transform.localPosition;
		
		//根据方向对按钮进行排列
		ResetButtonPostion(_dirction);
		//先全部收起
		ShowListIn();
	}

	private void ResetButtonPostion(Move_Dirction dir){
		//依次摆正按钮及相关重置
		for(int i = 0; i < _Button_List.Count;i ++){
			if(_dirction == Move_Dirction.Up){
				// Example with Up and _distance 80: button 0 sits at anchor y + 80 and button 2 at
				// anchor y + 240.
				_Button_List[i].transform.localPosition = _ForcePoint +  new Vector3(0,(i + 1) * _distance,0f);
			}else if(_dirction == Move_Dirction.Down){
				_Button_List[i].transform.localPosition = _ForcePoint  +  new Vector3(0,-(i + 1) * _distance,0);
			}else if(_dirction == Move_Dirction.Left){
				_Button_List[i].transform.localPosition = _ForcePoint  +  new Vector3(-(i + 1) * _distance,0,0);
			}else if(_dirction == Move_Dirction.Right){
				_Button_List[i].transform.localPosition = _ForcePoint  +  new Vector3((i + 1) * _distance,0,0);
			}
		}
		_Img.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), _Ani_time, RotateMode.Fast);

		//调整背景图
		//算出调节后的长度
		RectTransform rect = _Img_BG.gameObject.GetComponent<RectTransform>();
		// oldSize keeps the unexpanded size so ShowListIn can restore it. The expanded size is
		// oldSize with _Img_Change_pix added to the width.
		oldSize = rect.sizeDelta;
		rect.sizeDelta = oldSize + new Vector2(_Img_Change_pix,0);
		if(_need == NeedBg.No){
			_Img_BG.SetActive(false);
		}
	}

	//打开或关闭菜单
	public void ClickBtnList(){
		// Clicks are ignored while a slide is in progress. InOrOut_State true means the menu is
		// open, so a click collapses it and rotates _Img back to 0; otherwise the menu opens and
		// _Img rotates to -180.
		if(MoveState == true){
			return;
		}
		//如果菜单是打开的
		if(InOrOut_State == true){
			ShowListIn();
			_Img.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), _Ani_time, RotateMode.Fast);
		}else{
			ShowListOut();
			_Img.transform.DOLocalRotate(new Vector3(0f, 0f, -180), _Ani_time, RotateMode.Fast);
		}
	}

	//展开按钮
	private void ShowListOut(){
		InOrOut_State = true;

		if(MoveState == true){
			return;
		}
		MoveState = true;

		//先将按钮都显示出来//
		ShowAllButton();
		
		//再依次展开
		if(_dirction == Move_Dirction.Up){
			for(int i = 0; i < _Button_List.Count; i ++){
				Tweener _tweener = _Button_List[i].transform.DOLocalMoveY(_ForcePoint.y + (i + 1) * _distance,_Ani_time); 
				// SetUpdate(true) makes the tween run on unscaled time, so the menu still animates
				// when Time.timeScale is zero.
				_tweener.SetUpdate(true);
				_tweener.SetEase(_MoveWay);
				_tweener.onComplete = delegate{
					MoveState = false;
				};
			}
		}else if(_dirction == Move_Dirction.Down){
			for(int i = 0; i < _Button_List.Count; i ++){
				Tweener _tweener  = _Button_List[i].transform.DOLocalMoveY(_ForcePoint.y - (i + 1) * _distance,_Ani_time); 
				_tweener.SetUpdate(true);
				_tweener.SetEase(_MoveWay);
				_tweener.onComplete = delegate{
					MoveState = false;
				};
			}	
		}else if(_dirction == Move_Dirction.Left){
			for(int i = 0; i < _Button_List.Count; i ++){
				Tweener _tweener = _Button_List[i].transform.DOLocalMoveX(_ForcePoint.x - (i + 1) * _distance,_Ani_time);
				_tweener.SetUpdate(true);
				_tweener.SetEase(_MoveWay);
				_tweener.onComplete = delegate{
					MoveState = false;
				};
			}	

			// The background is widened only for the Left direction.
			if(_need == NeedBg.Yes){
				//同时调整背景图的大小
				RectTransform rect = _Img_BG.gameObject.GetComponent<RectTransform>();
				rect.sizeDelta = oldSize + new Vector2(_Img_Change_pix,0);
			}
		}else if(_dirction == Move_Dirction.Right){
			for(int i = 0; i < _Button_List.Count; i ++){
				Tweener _tweener = _Button_List[i].transform.DOLocalMoveX(_ForcePoint.x + (i + 1) * _distance,_Ani_time);
				_tweener.SetUpdate(true);
				_tweener.SetEase(_MoveWay);
				_tweener.onComplete = delegate{
					MoveState = false;
				};
			}
		}
	}

	//收缩菜单
	private void ShowListIn(){

		InOrOut_State = false;

		if(MoveState == true){
			return;
		}
		MoveState = true;

		//依次移动回到底部
		if(_dirction == Move_Dirction.Up || _dirction == Move_Dirction.Down){
			for(int i = 0; i < _Button_List.Count; i ++){
				// Buttons return only along the axis they were spread on. Once a tween completes
				// they are deactivated, and ShowListOut reactivates them before sliding them out.
				Tweener _tweener = _Button_List[i].transform.DOLocalMoveY(_ForcePoint.y,_Ani_time);
				_tweener.SetUpdate(true);
				_tweener.SetEase(_MoveWay);
				_tweener.onComplete = delegate{
					MoveState = false;
					HideAllButton();
				};
			}
		}else if(_dirction == Move_Dirction.Left || _dirction == Move_Dirction.Right){
			for(int i = 0; i < _Button_List.Count; i ++){
				Tweener _tweener = _Button_List[i].transform.DOLocalMoveX(_ForcePoint.x,_Ani_time);
				_tweener.SetUpdate(true);
				_tweener.SetEase(_MoveWay);
				_tweener.SetAutoKill(true);
				_tweener.onComplete = delegate{
					MoveState = false;
					HideAllButton();
				};
			}

			if(_need == NeedBg.Yes){
				//背景图也要收回去//
				RectTransform rect =  _Img_BG.gameObject.GetComponent<RectTransform>();
				// Restores the width saved in ResetButtonPostion.
				rect.sizeDelta = oldSize;
			}
		}
	}

	//隐藏所有按钮 //
	private void HideAllButton(){
		foreach(GameObject _button_obj in  _Button_List){
			_button_obj.SetActive(false);
		}
	}

	//显示所有按钮//
	private void ShowAllButton(){
		foreach(GameObject _button_obj in  _Button_List){
			_button_obj.SetActive(true);
		}
	}
	
	//退出游戏判断
	public void ClickExit(){	
		// Leaving is intercepted with a tips panel only while the state lies in [gsBegin, gsEnd)
		// and the player is not a watcher. Otherwise the player goes straight back to the hall.
		if ((PlayControl.GetInstance()._GAME_STATE_ >= Eldeto.DDZ4P.emGameStateDDZ.gsBegin)
			&& (PlayControl.GetInstance()._GAME_STATE_ < Eldeto.DDZ4P.emGameStateDDZ.gsEnd)
			&& PlayControl.GetInstance()._IS_WATCHER_ == false) {
			PlayControl.GetInstance().CreateTipsPanel();
		} else {
			if (!Lunity.HallLogicApi.isMatchRoom()) {
				PlayControl.GetInstance().ExitBackToHall(true);
			} else {
				PlayControl.GetInstance().ExitBackToHall(true);
			}
		}
	}
}
