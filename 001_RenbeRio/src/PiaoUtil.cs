/*
 * Shows and handles the piao choice. HandlePiaoMsg replaces any existing button list with a fresh
 * prefab instance and fills it through SetShow: one button per offered value, at most six, centred
 * horizontally. A click sends the chosen value. When a seat's value arrives, it is stored in
 * GamingData.PiaoVals, the local buttons are hidden if the value is for the local seat, and
 * ShowHuaList places a number marker for that seat under a shared container on the UI camera.
 */
using RenbeRio.Helper;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using Eldeto.Game.Utility.Common;
using UnityEngine;

public class PiaoUtil : MonoBehaviour
{
	
	/// <summary>
	/// Values offered by the server. Button i sends m_ValList[i].
	/// </summary>
	private byte[] m_ValList;
	/// <summary>
	/// The single live button list. HideBtnList destroys it and sets this back to null.
	/// </summary>
	private static PiaoUtil Instance = null;
	private const string PiaoHuaNumsName = "PiaoHuaNumList";
	
	private void SetPiaoVal(int index)
	{
		PlayerPiaoMsg heisPiaoMsg = new PlayerPiaoMsg();
		heisPiaoMsg.Idx = GamingData.CurrentIdx;
		heisPiaoMsg.PiaoVal = m_ValList[index];
		MaJiangGameModule.Instance.SendMsg(heisPiaoMsg);
	}
	
	/// <summary>
	/// Buttons call handlers by the name "OnChoosePiao_" + index, built in SetBtn, so these six
	/// handlers cover the six-button cap.
	/// </summary>
	private void OnChoosePiao_0()
	{
		SetPiaoVal(0);
	}
	
	private void OnChoosePiao_1()
	{
		SetPiaoVal(1);
	}
	
	private void OnChoosePiao_2()
	{
		SetPiaoVal(2);
	}
	
	private void OnChoosePiao_3()
	{
		SetPiaoVal(3);
	}
	
	private void OnChoosePiao_4()
	{
		SetPiaoVal(4);
	}
	
	private void OnChoosePiao_5()
	{
		SetPiaoVal(5);
	}
	
	public void SetShow(PiaoValuesMsg setMsg)
	{
		// With nothing to offer, the whole list object is removed.
		if(setMsg.PiaoList == null || setMsg.PiaoList.Length == 0)
		{
			Destroy(gameObject);
			return;
		}
		
		m_ValList = setMsg.PiaoList;
		GameObject btnTemp = transform.GetChild(0).gameObject;
		// The x scale of the template's Background is used as the gap between buttons.
		float intervalSize = btnTemp.transform.Find("Background").localScale.x;
		
		SetBtn(btnTemp, 0);
		
		if(setMsg.PiaoList.Length <= 1)
			return;
		
		float sumSize = intervalSize;
		float everyBtnSize = 192f;
		float x = btnTemp.transform.localPosition.x;
		float y = btnTemp.transform.localPosition.y;
		float z = btnTemp.transform.localPosition.z;
		
		// Capped at six buttons to match the six click handlers.
		int endIndex = System.Math.Min(6, m_ValList.Length);
		for(int index = 1; index < endIndex; index++)
		{
			// Each new button sits 192 plus the gap further right. With a gap of 8 and three
			// values, buttons sit at x0, x0+200 and x0+400, and sumSize is 8 + 2×200 = 408.
			sumSize += everyBtnSize + intervalSize;
			x += everyBtnSize + intervalSize;
			
			GameObject btn = UnityEngine.Object.Instantiate(btnTemp.gameObject) as GameObject;
			btn.transform.parent = btnTemp.transform.parent;
			btn.transform.localScale = btnTemp.transform.localScale;
			btn.transform.localPosition = new Vector3(x, y, z);
			
			SetBtn(btn, index);
		}
		
		Vector3 initPos = transform.localPosition;
		// The offset is half the distance between the first and last buttons. In the example, 408
		// - 8 = 400 gives x = -200.
		transform.localPosition = new Vector3(-(sumSize - intervalSize) / 2, initPos.y , initPos.z);
		
	}
	
	private void SetBtn(GameObject btn, int index)
	{
		UIButtonMessage uiBtnMsg = btn.GetComponent<UIButtonMessage>();
		uiBtnMsg.target = this.gameObject;
		uiBtnMsg.trigger = UIButtonMessage.Trigger.OnClick;
		uiBtnMsg.functionName  = "OnChoosePiao_" + index;
		
		UILabel label = btn.transform.Find("PiaoVal").GetComponent<UILabel>();
		// A value of 0 uses the no-piao text. Otherwise every "0" in the template text is replaced
		// with the value; for example, 3 turns each "0" into "3".
		if(m_ValList[index] == 0)
		{
			label.text = RenbeRio.Helper.HelperConfig.Load("game").GetString("no_piao");
		}
		else
		{
			label.text =  RenbeRio.Helper.HelperConfig.Load("game").GetString("piao_n_hua").Replace("0",m_ValList[index].ToString()); 
		}
		
		btn.name = "PiaoBtn_" + index;
	}

	/// <summary>
	/// 处理漂的消息
	/// </summary>
	/// <param name="msg"></param>
	public static void HandlePiaoMsg(MsgBase msg)
	{
		if (msg.MsgId == 5242915u)
		{
			// Any earlier list is destroyed first, so only one list exists at a time.
			HideBtnList();
			PiaoValuesMsg piaoValMsg = (msg as PiaoValuesMsg);
			GameObject temp = Resources.Load("Prefabs/Game/PiaoBtnList") as GameObject;
			GameObject btnListGo = (GameObject)GameObject.Instantiate(temp);
			
			if (GameRootPanel.Instance != null)
			{
				btnListGo.transform.parent = GameRootPanel.Instance.transform;
			}
			else
			{
				btnListGo.transform.parent = GameObject.Find("Panel").transform;
			}
			
			// Scale and position are copied from the prefab after reparenting, so the list keeps
			// its authored local layout.
			btnListGo.transform.localScale = temp.transform.localScale;
			btnListGo.transform.localPosition = temp.transform.localPosition;
			
			
			Instance = btnListGo.GetComponent<PiaoUtil>();
			
			Instance.SetShow(piaoValMsg);
			
		}
		else if (msg.MsgId == 5242916u)
		{
			PlayerPiaoMsg setMsg = (msg as PlayerPiaoMsg);
			GamingData.PiaoVals[(int)(byte)setMsg.Idx] = setMsg.PiaoVal;
			if (setMsg.Idx == GamingData.CurrentIdx)
			{
				HideBtnList();
			}
			// The marker is shown for every seat that reports a value, including the local seat.
			ShowHuaList((byte)setMsg.Idx);
		}
	}
	
	public static void HideBtnList()
	{
		if (Instance != null)
		{
			NGUITools.Destroy(Instance.gameObject);
			Instance = null;
		}
	}
	
	public static void ShowHuaList(int index)
	{
		GameObject temp = null;
		// If the container exists, its first child (an earlier marker) becomes the template.
		// Otherwise the container is created at the camera origin with unit scale, and the prefab
		// is loaded.
		Transform hulaListParent = UICamera.mainCamera.transform.Find(PiaoHuaNumsName);
		if (hulaListParent != null)
		{
			temp = hulaListParent.GetChild(0).gameObject;
		}
		else
		{
			GameObject pManager = new GameObject();
			pManager.name = PiaoHuaNumsName;
			pManager.transform.parent = UICamera.mainCamera.transform;
			pManager.transform.localScale = new Vector3(1f ,1f, 1f);
			pManager.transform.localPosition = new Vector3(0f, 0f, 0f);
			hulaListParent = pManager.transform;
			temp = Resources.Load("Prefabs/Game/PiaoHua") as GameObject;
		}
		
		Orientation direction = MJPUI.TurnSite((SitDirection)(byte)index);
		string tagName = "PiaoHua_" + direction;
		
		// One marker per orientation. A later value for the same seat does not update an existing
		// marker.
		if (hulaListParent.Find(tagName) != null)
		{
			return;
		}
		
		GameObject script = (GameObject)GameObject.Instantiate(temp);
		script.name = tagName;
		script.transform.parent = hulaListParent;
		script.transform.localScale = Vector3.one;
		script.GetComponentInChildren<NumSpritesUnit>().SetNum(GamingData.PiaoVals[index]);

		float pZ =  temp.transform.localPosition.z;

		// Positions are laid out for 1366×768, and changeVec is half the extra size. For example,
		// a ManualWidth of 1466 gives changeVec.x = 50, so the Self marker moves from x -616 to
		// -666.
		Vector3 changeVec =  new Vector3((ScreenAdaptUtil.ManualWidth - 1366f) / 2f,(ScreenAdaptUtil.ManualHeight - 768f) / 2f, 0);
		
		switch(direction)
		{
			case Orientation.Self:
				script.transform.localPosition = (new Vector3(-616f,-210f,pZ)) - changeVec;
				break;
			case Orientation.Left:
				script.transform.localPosition =  new Vector3(-616f, 96f, pZ) - new Vector3(changeVec.x,0,0);
				break;
			case Orientation.Right:
			{
				script.transform.localPosition = new Vector3(584f , 96f,pZ) + new Vector3(changeVec.x,0,0);
				break;
			}

			case Orientation.Against:
				script.transform.localPosition = new Vector3(-418f , 335f,pZ) + new Vector3(-changeVec.x,changeVec.y,0);
				break;
			default:
				break;
		}	

	}
	
	/// <summary>
	/// Removing the container also removes every marker, so the next ShowHuaList rebuilds the
	/// container from the prefab.
	/// </summary>
	public static void DestroyHuaList()
	{
		for(int i = 0 ; i < 4 ;i ++ )
		{
			Transform hulaListParent = UICamera.mainCamera.transform.Find(PiaoHuaNumsName);
			if (hulaListParent != null)
			{
				NGUITools.Destroy(hulaListParent.gameObject);
			}
		}
	}
}
