/*
 * Handles five title buttons that ask PlayControlDDZ3P, on the same GameObject, to show card
 * groupings in the hand. A click clears every button's chosen marker, lights the clicked one and
 * calls the matching show method. SetButtonActive enables each button only when the play script
 * reports that grouping. The reset and forbid methods switch all five on or off together.
 */
using UnityEngine;
using RenbeRio;
using System.Collections.Generic;
using Eldeto.Common;
using Eldeto.DDZ.Internal;
using UnityEngine.UI;
using Com.Google.Protobuf;

public class TitleButtonDDZ3P : MonoBehaviour {

	public List<Button> _ListTitleButton;
	private PlayControlDDZ3P _scriptPlay;

	/// <summary>
	/// One counter shared by all five buttons: each click passes its current value and then
	/// increments it, so the first click of any button passes 0 and the next passes 1.
	/// </summary>
	int List_index = 0;
    // Use this for initialization
    void Start () {
		_scriptPlay = this.transform.GetComponent<PlayControlDDZ3P> ();
	}
	
	public void OnTitleClick(GameObject go)
	{
		SetAllTitleGruy ();

		// With no cards in Player1, the click stops after clearing highlights, so nothing is lit
		// and the counter is unchanged.
		if (_scriptPlay.Player1.Count == 0) {
			return;
		}

		GameObject go_light = go.transform.Find ("chosen").gameObject;
		go_light.SetActive (true);

		if (go.name == "Button_1") {
			_scriptPlay.ShowHandCardBomb (List_index++);
		}
		else if (go.name == "Button_2") {
			_scriptPlay.ShowHandCardPlane (List_index++);
		}
		else if (go.name == "Button_3") {
			_scriptPlay.ShowHandCardTowShunZi (List_index++);
		}
		else if (go.name == "Button_4") {
			_scriptPlay.ShowHandCardShunZi (List_index++);
		}
		else if (go.name == "Button_5") {
			_scriptPlay.ShowHandCardThree (List_index++);
		}
	}

	public void SetAllTitleGruy()
	{
		foreach (Button listbtn in _ListTitleButton) {
			GameObject go_light = listbtn.transform.Find ("chosen").gameObject;
			go_light.SetActive (false);
		}
	}

	public void ResetAllTitleButton()
	{
		foreach (Button listbtn in _ListTitleButton) {
			GameObject go_light = listbtn.transform.Find ("chosen").gameObject;
			go_light.SetActive (false);
		}
		// Indexes 0 to 4 assume the list holds at least five buttons; fewer throws, and any extras
		// stay untouched.
		_ListTitleButton[0].interactable = true;
		_ListTitleButton[1].interactable = true;
		_ListTitleButton[2].interactable = true;
		_ListTitleButton[3].interactable = true;
		_ListTitleButton[4].interactable = true;
	}

	public void SetBtnForbiten()
	{
		foreach (Button listbtn in _ListTitleButton) {
			GameObject go_light = listbtn.transform.Find ("chosen").gameObject;
			go_light.SetActive (false);
		}
		_ListTitleButton[0].interactable = false;
		_ListTitleButton[1].interactable = false;
		_ListTitleButton[2].interactable = false;
		_ListTitleButton[3].interactable = false;
		_ListTitleButton[4].interactable = false;
	}

	//炸弹，飞机，双顺，单顺，三张带
	public void SetButtonActive()
	{
		// Each button's interactable state mirrors its check result, so calling this again
		// refreshes all five.
		if(!_scriptPlay.CheckHandCardBomb())
		{
			_ListTitleButton [0].interactable = false;
		}
		else
		{
			_ListTitleButton [0].interactable = true;
		}
		if(!_scriptPlay.CheckHandCardPlane())
		{
			_ListTitleButton [1].interactable = false;
		}
		else
		{
			_ListTitleButton [1].interactable = true;
		}
		if(!_scriptPlay.CheckHandCardDoubleShunZi())
		{
			_ListTitleButton [2].interactable = false;
		}
		else
		{
			_ListTitleButton [2].interactable = true;
		}
		if(!_scriptPlay.CheckHandCardShunZi())
		{
			_ListTitleButton [3].interactable = false;
		}
		else
		{
			_ListTitleButton [3].interactable = true;
		}
		if(!_scriptPlay.CheckHandCardThree())
		{
			_ListTitleButton [4].interactable = false;
		}
		else
		{
			_ListTitleButton [4].interactable = true;
		}
	}

	public void SortHandCard()
	{
		_scriptPlay.SortHandCardType ();
	}
    
}
