/*
 * Keeps the on-screen mahjong tile objects for each seat in step with the tile records held in
 * Data. Add works out a record's local position from the records already stored for the same seat
 * and pile type, then stores it. ReFigureAll recomputes every position by re-adding the records in
 * order. Update redraws some or all records: objects from the previous pass become a reuse pool
 * keyed by seat and type, and Draw either takes an object from that pool or instantiates a prefab,
 * then sets its atlas, sprite, depth, scale and name. Objects still left in the pool after a pass
 * are destroyed. Prefabs are loaded only through the Instance getter, and Clear drops the
 * singleton.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Client;
using Eldeto.Game.MaJiang.UI;
using Eldeto.Game.MaJiang.Base;

public class MJPUI
{
    /// <summary>
    /// The constructor is public, so an instance can be built directly, but only the Instance
    /// getter calls LoadPrefab; such an instance has no prefabs loaded.
    /// </summary>
    public MJPUI()
    {

    }

	private static MJPUI mInstance;
	/// <summary>
	/// Tile records grouped by owner seat and pile type. Every position computation and every
	/// redraw reads from here.
	/// </summary>
	public MJPUIData Data = new MJPUIData();

	//记录对象
	private Dictionary<string, List<GameObject>> mMjDisObj = new Dictionary<string, List<GameObject>>();
	/// <summary>
	/// Objects drawn or kept in the current pass, using the same key form. At the start of the next
	/// Update this dictionary becomes the pool above.
	/// </summary>
	private Dictionary<string, List<GameObject>> mMjAllObj = new Dictionary<string, List<GameObject>>();

	//所有prefab
	private Hashtable mPrefab = new Hashtable();

	private UIPanel mPanel {
		get {
			return MJPUIPanel.Instance.panel;
		}
	}

	public static MJPUI Instance	{
		get {
			// The first access creates the instance and loads all prefabs from Resources. After
			// Clear sets the field to null, the next access does both again.
			if( mInstance == null )
			{
				mInstance = new MJPUI();
				mInstance.LoadPrefab();
			}
			return mInstance;
		}
	}
    /// <summary>
    /// 兼容之前版本用的
    /// </summary>
    public void Update()
    {
        // The casts select the private list overload. Two nulls mean every seat and every type is
        // redrawn, and the panel refresh runs afterwards.
        Update((List<SitDirection>)null, (List<MJPUIType>)null);
        MJPUIPanel.Instance.UpdatePanel(true);
    }

	public void Update(Orientation[] direct, params MJPUIType [] type )
	{
        List<SitDirection> site = new List<SitDirection>();
		List<MJPUIType> ty = new List<MJPUIType>();
		// A null or empty array becomes a null list, which the private overload reads as all
		// seats, not as no seats.
		if( direct == null || direct.Length == 0 )
		{
			site = null;
		}else
		{
			foreach( Orientation o in direct )
			{
                // Screen orientations are turned back into seat directions, because records store
                // their owner as a SitDirection.
                site.Add(MJPUI.TurnSite(o));
			}
		}
		// Types follow the same rule: giving none means every type.
		if( type == null || type.Length == 0 )
        {
            ty = null;
		}else
		{
			foreach( MJPUIType t in type )
			{
				ty.Add(t);
			}
		}
        Update(site, ty);
    }

    /// <summary>
    /// 可传type与site null则全部刷新/部分刷新
    /// </summary>
    /// <param name="site">null则所有位置，面向 =0123上，下，左，右</param>
    /// <param name="type" >null则所有类型，Pinfo的枚举类型</param>
    private void Update( List<SitDirection> site, List<MJPUIType> type )
	{
		List<MJPUIInfo> all = Data.GetAll();
		// The previous pass's objects become the pool, and a fresh dictionary collects this pass.
		mMjDisObj = mMjAllObj;
		mMjAllObj = new Dictionary<string,List<GameObject>>();

		foreach( MJPUIInfo mj in all )
		{
			string key = mj.own  + "_" + mj.type;
			// Null acts as a wildcard on either axis. For example, a site list holding one seat
			// with type null redraws every record of that seat. Records that are not redrawn only
			// re-register their existing object.
			if( ( site == null && type == null) || (site == null && type != null && type.Contains(mj.type) || ( site != null  && site.Contains(mj.own) && type == null || (site != null && type != null && site.Contains(mj.own) && type.Contains(mj.type)) ) ) )
			{
				Draw(mj);
			}else{
				SaveMjObj (mj);
			}

			// A kept object is taken out of the pool so the cleanup below does not destroy it.
			// CreateMjObj has already removed any pooled object it reused.
			if( mMjDisObj.ContainsKey (key) && mMjDisObj[key] != null && mMjDisObj[key].Contains(mj.obj))
			{
				mMjDisObj[key].Remove(mj.obj);
			}
		}
		//清除屏幕上多余的怕
		foreach( List<GameObject> list in mMjDisObj.Values )
		{
			// Anything still pooled was not claimed by any record in this pass.
			foreach(GameObject go in list)
			{
				GameObject.Destroy (go);
			}
		}
	}

    /// <summary>
    /// 添加Info,单个
    /// </summary>
    /// <param name="mj"></param>
	public void Add( MJPUIInfo mj )
	{
        // The position is computed before storing, so FigureAdaption sees only the records already
        // held and places the new tile after the last one. Nothing is drawn here; drawing happens
        // on the next Update.
        List<MJPUIInfo> obj = new List<MJPUIInfo> ();
        obj.Add(mj);
        FigureAdaption(mj);
        Data.Set (mj.own, mj.type, obj,true);
    }
	/// <summary>
	/// 删除Info,去除删除的info（删除的第一个IFNO）
	/// </summary>
	/// <param name="mj"></param>
	public MJPUIInfo Remove( MJPUIInfo mj )
	{
		// Removal first tries the given record itself. Failing that, it takes the first stored
		// record with the same MjType and MjValue, or, when GamingData.WatchMark is 2, the first
		// stored record whatever its value.
		List<MJPUIInfo> obj = Data.Get( mj.own, mj.type );
        var xx = mj.value;
        if (obj.Remove(mj))
        {
            return mj;
        }
        else
        {
            var findIndex = -1;
            for (var i = 0; i < obj.Count; i++)
            {
                var info = obj[i];
                if (xx.MjType == info.value.MjType && xx.MjValue == info.value.MjValue ||   GamingData.WatchMark == 2)
                {
                    findIndex = obj.IndexOf(info);
                    break;
                }
            }
            // Nothing matched: the list is left unchanged and the argument itself is returned.
            if (findIndex == -1)
            {
                return mj;
            }
            else
            {
                // The stored record is returned rather than the argument, so the caller gets the
                // one that holds its own obj and position.
                var temp    = obj[findIndex];
                obj.RemoveAt(findIndex);
                return temp;
            }
        }
	}
	//重新整理所有Obj的Postion定位
	public void ReFigureAll()
	{
		// Clearing first makes each Add lay its tile out against only the records re-added before
		// it, following the order GetAll returns them in.
		List<MJPUIInfo> all = Data.GetAll();
		Data.Clear();
		
		foreach( MJPUIInfo mj in all )
		{
			Add( mj );
		}
	}

	//计算info的定位 后台显示
	private void FigureAdaption(MJPUIInfo mj )
	{
		// Offsets come from MJPUIConf for the owner's screen side, so the same pile runs along a
		// different direction for each seat.
		Orientation dir = TurnSite(mj.own);

		MJPUIConf conf_peng = MJPUIConf.Get( dir, MJPUIType.PENG );
		MJPUIConf conf_gang = MJPUIConf.Get( dir, MJPUIType.GANG );
		MJPUIConf conf_shou = MJPUIConf.Get( dir, MJPUIType.SHOU );
		MJPUIConf conf_mo	= MJPUIConf.Get( dir, MJPUIType.MO );
		MJPUIConf conf_da   = MJPUIConf.Get( dir, MJPUIType.DA );

		List<MJPUIInfo> peng = Data.Get( mj.own, MJPUIType.PENG );
		List<MJPUIInfo> gang = Data.Get( mj.own, MJPUIType.GANG );
		List<MJPUIInfo> shou = Data.Get( mj.own, MJPUIType.SHOU );
		List<MJPUIInfo> da = Data.Get( mj.own, MJPUIType.DA );

		// A claimed meld tile is flagged as turned when the underlying values of owner and source
		// differ by an odd number. For example, 0 and 1 (difference 1) turn, while 0 and 2
		// (difference 2) do not. The flag drives the pgoffset spacing below.
		if( mj.own != mj.from )
		{
			if( mj.type == MJPUIType.PENG || mj.type == MJPUIType.GANG)
			{
				if( Math.Abs (mj.own - mj.from ) % 2 != 0 )
				{
					mj.isDirection = true;
				}
			}
		}
		switch( mj.type )
		{
		case MJPUIType.SHOU:
			if( shou.Count == 0)
			{
				mj.postion = Vector3.zero;
			}else{
				mj.postion = shou[shou.Count - 1].postion + conf_shou.gap;
			}
			break;
		// A drawn tile sits one MO offset past the last hand tile, not after other MO records.
		case MJPUIType.MO:
			if( shou.Count == 0)
			{
				mj.postion = Vector3.zero;
			}else{
				mj.postion = shou[shou.Count - 1].postion + conf_mo.offset;
			}
			break;
		case MJPUIType.DA:
			if( da.Count == 0)
			{
				mj.postion = Vector3.zero;
			}else
			{
				// Discards wrap in rows of lineCount. When the count is a whole multiple, the tile
				// starts a new row at offset times the row number: with lineCount 6, Count 6 gives
				// offset*1 and Count 12 gives offset*2. Otherwise the tile follows the last one by
				// gap.
				if( da.Count % conf_da.lineCount == 0)
				{
					mj.postion = Vector3.zero + conf_da.offset * da.Count / conf_da.lineCount;
				}else{
					mj.postion = da[da.Count - 1].postion + conf_da.gap;
				}
			}
			break;
		case MJPUIType.PENG:
			//计算碰
			if( peng.Count == 0 )
			{
				// The local seat's first unturned meld tile starts at a fixed (-14,-10) shift
				// instead of the origin.
				if( mj.isDirection == false && TurnSite(mj.own) == Orientation.Self)
				{
					mj.postion = new Vector3(-14f,-10f,0); 
				}else
				{
					mj.postion = Vector3.zero;
				}
			}else{
				mj.postion = peng[peng.Count - 1].postion + conf_peng.gap;
				// A change of tile value starts a new meld, so the group offset is added. pgoffset
				// is then added once for the new tile if it is turned, and once more if the
				// previous tile is turned.
				if( mj.value.MjType != peng[peng.Count - 1].value.MjType || mj.value.MjValue != peng[peng.Count - 1].value.MjValue )
				{
					mj.postion += conf_peng.offset;
					if( mj.isDirection )
					{
						mj.postion += conf_peng.pgoffset;
					}
					if( peng[peng.Count - 1].isDirection )
					{
						mj.postion += conf_peng.pgoffset;
					}
				}
			}
			break;
		case MJPUIType.GANG:
			//计算杠
			if( gang.Count == 0 )
			{
                if ( mj.isDirection == false && TurnSite(mj.own) == Orientation.Self)
                {
                    mj.postion = new Vector3(-14f, -10f, 0);
                }
                else
                {
                    mj.postion = Vector3.zero;
                }
			}else{
				// Gang spacing mirrors peng, except that the second pgoffset checks the last peng
				// tile, not the last gang tile.
				mj.postion = gang[gang.Count - 1].postion + conf_gang.gap;
				//自己不碰 再加上 以杠结构不想
				if( gang[gang.Count - 1].value.MjType != mj.value.MjType || gang[gang.Count - 1].value.MjValue != mj.value.MjValue )
				{
					mj.postion += conf_gang.offset;
					if( mj.isDirection )
					{
						mj.postion += conf_gang.pgoffset;
					}
					//判断锁前面有没有碰情况
					if(peng.Count > 0 && peng[peng.Count - 1].isDirection)
					{
						mj.postion += conf_gang.pgoffset;
					}
				}

				//第一位
				if( gang.Count > 2 && gang[gang.Count - 3].value.MjType == mj.value.MjType && gang[gang.Count - 3].value.MjValue == mj.value.MjValue )
				{
					mj.postion = gang[gang.Count - 1].postion;
					gang[gang.Count - 1].postion += conf_gang.subOffset;
				}
			}
			break;
		default:
			break;
		}
	}

	//计算info的定位 未显示状态
	private void Figure(MJPUIInfo mj )
	{
		// This uses the same layout as FigureAdaption but without turned-tile handling: there is
		// no isDirection flag, no pgoffset and no fixed start for the local seat's first meld.
		Orientation dir = TurnSite(mj.own);

		MJPUIConf conf_peng = MJPUIConf.Get( dir, MJPUIType.PENG );
		MJPUIConf conf_gang = MJPUIConf.Get( dir, MJPUIType.GANG );
		MJPUIConf conf_shou = MJPUIConf.Get( dir, MJPUIType.SHOU );
		MJPUIConf conf_mo	= MJPUIConf.Get( dir, MJPUIType.MO );
		MJPUIConf conf_da   = MJPUIConf.Get( dir, MJPUIType.DA );

        List<MJPUIInfo> peng = Data.Get( mj.own, MJPUIType.PENG );
		List<MJPUIInfo> gang = Data.Get( mj.own, MJPUIType.GANG );
		List<MJPUIInfo> shou = Data.Get( mj.own, MJPUIType.SHOU );
		List<MJPUIInfo> da = Data.Get( mj.own, MJPUIType.DA );

		switch( mj.type )
		{
		case MJPUIType.SHOU:
			if( shou.Count == 0)
			{
				mj.postion = Vector3.zero;
			}else{
				mj.postion = shou[shou.Count - 1].postion + conf_shou.gap;
			}
			break;
		case MJPUIType.MO:
			if( shou.Count == 0)
			{
				mj.postion = Vector3.zero;
			}else{
				mj.postion = shou[shou.Count - 1].postion + conf_mo.offset;
			}
			break;
		case MJPUIType.PENG:
			//计算碰
			if( peng.Count == 0 )
			{
				mj.postion = Vector3.zero;
			}else{
				mj.postion = peng[peng.Count - 1].postion  + conf_peng.gap;
				//自己不碰 再加上 以杠结构不想
				if( peng[peng.Count - 1].value.MjType != mj.value.MjType || peng[peng.Count - 1].value.MjValue != mj.value.MjValue )
				{
					mj.postion += conf_peng.offset;
                }
			}
			break;
		case MJPUIType.GANG:
			//计算杠
			if( gang.Count == 0 )
			{
				mj.postion = Vector3.zero;
			}else{
				mj.postion = gang[gang.Count - 1].postion + conf_gang.gap;
				//自己不碰 再加上 以杠结构不想
				if( gang[gang.Count - 1].value.MjType != mj.value.MjType || gang[gang.Count - 1].value.MjValue != mj.value.MjValue )
				{
					mj.postion += conf_gang.offset;
				}

				//第一位
				if( gang.Count > 2 && gang[gang.Count - 3].value.MjType == mj.value.MjType && gang[gang.Count - 3].value.MjValue == mj.value.MjValue )
				{
					mj.postion = gang[gang.Count - 1].postion;
					gang[gang.Count - 1].postion += conf_gang.subOffset;
				}
			}
			break;
		case MJPUIType.DA:
			if( da.Count == 0)
			{
				mj.postion = Vector3.zero;
			}else
			{
				if( da.Count % conf_da.lineCount == 0)
				{
					mj.postion = Vector3.zero + conf_da.offset * da.Count / conf_da.lineCount;
				}else{
					mj.postion = da[da.Count - 1].postion + conf_da.gap;
				}
			}
			break;
	
		}
	}

	/// <summary>
	/// 从底层牌的List 转化成 view下的Gameobject
	/// </summary>
	public GameObject Draw(MJPUIInfo info)
	{
		// Builds or reuses the object for one record, places it, sets depths, scale and name, and
		// registers it for the current pass. The object is also stored in info.obj.
		Orientation direct = TurnSite(info.own);
		
		// This must run before the position and scale are set. It fills info.scale, and for
		// claimed melds it also shifts info.postion, which is put back once the object is placed.
		Vector3 basePos = info.postion;
		info.obj = CreateMjObj(info);

        //设置position
        info.obj.transform.localPosition = info.postion;
        info.postion = basePos;

        foreach (Transform child in info.obj.transform)
        {
            UISprite sprite = child.GetComponent<UISprite>();
            // Depth follows z. A z of 0.05 gives depth 50, with cover1 at 51 and cover2 at 52, so
            // the overlays draw above the face. Every direct child is expected to carry a
            // UISprite.
            sprite.depth = (int)(info.postion.z * 1000);
            if (child.name == "cover1")
            {
                sprite.depth++;
                child.gameObject.SetActive(info.isGray);
            }
            if (child.name == "cover2")
            {
                sprite.depth+=2;
                child.gameObject.SetActive(info.isFocus);
            }
        }
        MJPUIConf conf = MJPUIConf.Get( direct, info.type );
		//设置size
		if( info.own != info.from )
		{
			if( info.type == MJPUIType.PENG || info.type == MJPUIType.GANG)
			{
				if( Math.Abs(info.own - info.from ) % 2 != 0 && info.isAG == false)
				{
					info.obj.transform.localScale = new Vector3( conf.pgsize.x / info.scale.x, conf.pgsize.y / info.scale.y, info.scale.z );
				}else
				{
					info.obj.transform.localScale = new Vector3( conf.size.x / info.scale.x, conf.size.y / info.scale.y, info.scale.z );
				}
			}else{
				info.obj.transform.localScale = new Vector3( conf.size.x / info.scale.x, conf.size.y / info.scale.y, info.scale.z );
			}
		}else
		{
			info.obj.transform.localScale = new Vector3( conf.size.x / info.scale.x, conf.size.y / info.scale.y, info.scale.z );
		}

        //设置name
		info.obj.name = info.value.MjType  + "_" + info.value.MjValue;


        // With WatchMark 2, the local seat's hand and drawn tiles are named with 53 as the value
        // part until the game state reaches GameEnd.
        if (GamingData.WatchMark == 2 && direct == Orientation.Self)
        {
            if (info.type == MJPUIType.SHOU || info.type == MJPUIType.MO)
            {
                var GameState = MaJiangGameModule.Instance.GameState;
                if (GameState != MjGameStateType.GameEnd)
                {
                    info.obj.name = info.value.MjType + "_" + 53;
                }
            }
        }
		
		// Registering the object in mMjAllObj is what keeps it from being destroyed at the end of
		// Update.
		SaveMjObj (info);
        return info.obj;
	}

	//保存当前需要显示的对象，消息缓存
	private void SaveMjObj( MJPUIInfo info )
	{
		// Called for both drawn and kept records, so each record adds its object to the current
		// pass under its seat and type.
		string key = info.own  + "_" + info.type;
		if( !mMjAllObj.ContainsKey(key))
		{
			mMjAllObj[key] = new List<GameObject>();
		}
		mMjAllObj[key].Add(info.obj);
	}

	//复用obj的物体
	private GameObject CreateMjObj(MJPUIInfo info)
	{
		string key = info.own  + "_" + info.type;
		GameObject obj = null;
		// Takes the first non-null object left over from the previous pass for the same seat and
		// type. The removal inside the foreach is followed at once by break, so enumeration does
		// not continue over the changed list.
		if( mMjDisObj.ContainsKey(key) && mMjDisObj[key] != null )
		{
			foreach( GameObject disObj in mMjDisObj[key])
			{
				if( disObj != null )
				{
					obj = disObj;
					mMjDisObj[key].Remove(disObj);
					break;
				}
			}
		}
		// With nothing to reuse, a new instance of the seat's prefab is parented under the node
		// the panel picks for this record.
		if( obj == null )
		{
			obj = GameObject.Instantiate(GetPaiPrefab(info)) as GameObject;
			obj.transform.parent = MJPUIPanel.Instance.GetParent (info);
		}

        //获取图片， 仅在此刷新，
        UISprite MJ = obj.transform.Find("MJ").GetComponent<UISprite>();

        // Atlas and sprite are set on every draw, including for reused objects. For claimed melds
        // this may also shift info.postion and set isDirection.
        GetAtlasSpriteName(info, MJ);

        // The sprite's pixel size after the change is kept for the scale calculation in Draw.
        info.scale = new Vector3(MJ.width, MJ.height, 1);

        return obj;
	}

	/// <summary>
	/// Meld tiles pick an atlas by owner side and, when claimed, by the side they came from; tiles
	/// taken from a side seat are shifted and flagged as turned. Other tiles show either a back or
	/// their face.
	/// </summary>
	public void GetAtlasSpriteName(MJPUIInfo info, UISprite MJ)
	{
		if(info.type == MJPUIType.PENG || info.type == MJPUIType.GANG)
		{
			//是自己的暗杆
			if(info.isAG && info.own == info.from)
			{
				MJ.spriteName = "back";
				return;
			}
            //自己的碰
            else if (TurnSite (info.own ) == Orientation.Self && info.own == info.from )
			{
				UIAtlas atlas = Resources.Load("Atlases/MJPUI/selfbottom/selfbottom", typeof(UIAtlas)) as UIAtlas;

				MJ.atlas = atlas;
				MJ.spriteName = info.value.getSpriteName();
				return;
			}else if(info.own != info.from )
            {
				//这里要判断下是碰还是杠
				if( info.type == MJPUIType.PENG )
				{
					//哪个方并的牌
					if( TurnSite(info.own) == Orientation.Self )
					{
						//被哪一方捡了
						switch( TurnSite(info.from) )
						{
						// A tile from the same or the opposite side stays upright. A tile from
						// Right or Left uses a sideways atlas and moves by (12,-10) or (-12,-10)
						// respectively.
						case Orientation.Self:
						case Orientation.Against:
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/selfbottom/selfbottom", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							break;
						case Orientation.Right:
							atlas = Resources.Load("Atlases/MJPUI/selfleft/selfleft", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							info.postion += new Vector3(12f,-10f,0);
							info.isDirection = true;
							break;
						case Orientation.Left:
							atlas = Resources.Load("Atlases/MJPUI/selfright/selfright", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							info.postion += new Vector3(-12f,-10f,0);
							info.isDirection = true;
							break;
						default:
							break;
						}
					}else if( TurnSite(info.own) == Orientation.Against)
					{
						//被哪一方捡了
						switch( TurnSite(info.from) )
						{
						// For the opposite seat, tiles taken from a side seat move by (5.5,6.5) or
						// (-5.5,6.5).
						case Orientation.Self:
						case Orientation.Against:
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							break;
						case Orientation.Right:
							atlas = Resources.Load("Atlases/MJPUI/left/left", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							info.postion += new Vector3(5.5f,6.5f,0);
							info.isDirection = true;
							break;
						case Orientation.Left:
							atlas = Resources.Load("Atlases/MJPUI/right/right", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							info.postion += new Vector3(-5.5f,6.5f,0);
							info.isDirection = true;
							break;
						default:
							break;
						}
					}else if( TurnSite(info.own) == Orientation.Right)
					{
						//被哪一方捡了
						switch( TurnSite(info.from) )
						{
						case Orientation.Right:
						case Orientation.Left:
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/right/right", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							break;
						case Orientation.Self:
							atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							// This branch is reached only for Right, so the check always holds and
							// the shift is (5.5,-8).
							if( TurnSite(info.own) == Orientation.Right)
							{
								info.postion += new Vector3(5.5f,-8f,0);
							}else{
								info.postion += new Vector3(-5.5f,-8f,0);
							}
							
							info.isDirection = true;
							break;
						case Orientation.Against:
							atlas = Resources.Load("Atlases/MJPUI/vertical/vertical", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							if( TurnSite(info.own) == Orientation.Right)
							{
								info.postion += new Vector3(5.5f,8f,0);
							}else{
								info.postion += new Vector3(-5.5f,8f,0);
							}
							
							info.isDirection = true;
							break;
						default:
							break;
						}
					}else{
						//被哪一方捡了
						switch( TurnSite(info.from) )
						{
						case Orientation.Right:
						case Orientation.Left:
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/left/left", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							break;
						case Orientation.Self:
							atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							// This branch is taken only when the owner is not Self, Against or
							// Right, so the check fails and the x shift is always -5.5.
							if( TurnSite(info.own) == Orientation.Right)
							{
								info.postion += new Vector3(5.5f,-8f,0);
							}else{
								info.postion += new Vector3(-5.5f,-8f,0);
								
							}
							info.isDirection = true;
							break;
						case Orientation.Against:
							atlas = Resources.Load("Atlases/MJPUI/vertical/vertical", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
							if( TurnSite(info.own) == Orientation.Right)
							{
								info.postion += new Vector3(5.5f,8f,0);
							}else{
								info.postion += new Vector3(-5.5f,8f,0);
							}
							
							info.isDirection = true;
							break;
						default:
							break;
						}
					}
					// An unmatched seat pair leaves the atlas already on the sprite, and the face
					// sprite is set regardless.
					MJ.spriteName = info.value.getSpriteName();
				}else{
					//这里要判断下是碰还是杠
					if( TurnSite(info.own) == Orientation.Self )
					{
						//被哪一方捡了
						if( info.isAG == true )
						{
							// A claimed concealed kong uses the owner's own atlas, with no shift
							// and no turn flag.
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/selfbottom/selfbottom", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
						}else{
							switch( TurnSite(info.from) )
							{
							case Orientation.Self:
							case Orientation.Against:
								UIAtlas atlas = Resources.Load("Atlases/MJPUI/selfbottom/selfbottom", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								break;
							case Orientation.Right:
								atlas = Resources.Load("Atlases/MJPUI/selfleft/selfleft", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								info.postion += new Vector3(12f,-10f,0);
								info.isDirection = true;
								break;
							case Orientation.Left:
								atlas = Resources.Load("Atlases/MJPUI/selfright/selfright", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								info.postion += new Vector3(-12f,-10f,0);
								info.isDirection = true;
								break;
							default:
								break;
							}
						}
					}else if( TurnSite(info.own) == Orientation.Against)
					{
						//被哪一方捡了
						if( info.isAG == true )
						{
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
						}else{
							switch( TurnSite(info.from) )
							{
							case Orientation.Self:
							case Orientation.Against:
								UIAtlas atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								break;
							case Orientation.Right:
								atlas = Resources.Load("Atlases/MJPUI/left/left", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								// A gang on the opposite seat shifts vertically by 7, where a peng
								// shifts by 6.5.
								info.postion += new Vector3(5.5f,7f,0);
								info.isDirection = true;
								break;
							case Orientation.Left:
								atlas = Resources.Load("Atlases/MJPUI/right/right", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								info.postion += new Vector3(-5.5f,7f,0);
								info.isDirection = true;
								break;
							default:
								break;
							}
						}
					}else if( TurnSite(info.own) == Orientation.Right)
					{
						//被哪一方捡了
						if( info.isAG == true )
						{
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/right/right", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
						}else{
							switch( TurnSite(info.from) )
							{
							case Orientation.Right:
							case Orientation.Left:
								UIAtlas atlas = Resources.Load("Atlases/MJPUI/right/right", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								break;
							case Orientation.Self:
								atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								if( TurnSite(info.own) == Orientation.Right)
								{
									info.postion += new Vector3(5.5f,-8f,0);
								}else{
									info.postion += new Vector3(-5.5f,-8f,0);
								}
								
								info.isDirection = true;
								break;
							case Orientation.Against:
								atlas = Resources.Load("Atlases/MJPUI/vertical/vertical", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								if( TurnSite(info.own) == Orientation.Right)
								{
									info.postion += new Vector3(5.5f,8f,0);
								}else{
									info.postion += new Vector3(-5.5f,8f,0);
								}
								
								info.isDirection = true;
								break;
							default:
								break;
							}
						}
					}else{
						//被哪一方捡了
						if( info.isAG == true )
						{
							UIAtlas atlas = Resources.Load("Atlases/MJPUI/left/left", typeof(UIAtlas)) as UIAtlas;
							
							MJ.atlas = atlas;
						}else{
							switch( TurnSite(info.from) )
							{
							case Orientation.Right:
							case Orientation.Left:
								UIAtlas atlas = Resources.Load("Atlases/MJPUI/left/left", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								break;
							case Orientation.Self:
								atlas = Resources.Load("Atlases/MJPUI/against/against", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								if( TurnSite(info.own) == Orientation.Right)
								{
									info.postion += new Vector3(5.5f,-8f,0);
								}else{
									info.postion += new Vector3(-5.5f,-8f,0);
								}
								
								info.isDirection = true;
								break;
							case Orientation.Against:
								atlas = Resources.Load("Atlases/MJPUI/vertical/vertical", typeof(UIAtlas)) as UIAtlas;
								
								MJ.atlas = atlas;
								if( TurnSite(info.own) == Orientation.Right)
								{
									info.postion += new Vector3(5.5f,8f,0);
								}else{
									info.postion += new Vector3(-5.5f,8f,0);
								}
								
								info.isDirection = true;
								break;
							default:
								break;
							}
						}
					}
				
				MJ.spriteName = info.value.getSpriteName();
				}
                // Every claimed meld returns here, so the back/face handling below never applies
                // to it.
                return;
			}
		}

		//设置牌面背面
		if( info.value.MjType == MaJiangPaiTypes.Back )
		{
			// A face-down tile uses back1 in the hand or drawn pile and back everywhere else.
			if( info.type == MJPUIType.SHOU || info.type == MJPUIType.MO )
			{
				MJ.spriteName = "back1";
            }else {
				MJ.spriteName = "back";
			}
			return;
		}

		//设置牌面值
		MJ.spriteName = info.value.getSpriteName();

	}
    /// <summary>
    /// 只用于公共出牌，用于动画获取牌
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
	public string GetSpriteName(MJPUIInfo info)
    {
        #region 获取图片， 仅在此刷新，
        // Here claimed meld tiles come out as back, whereas GetAtlasSpriteName shows their face.
        // No atlas is touched and info is not modified.
        if (info.type == MJPUIType.PENG || info.type == MJPUIType.GANG)
        {
            if (info.own != info.from)
            {
                return "back";
            }
        }
        if (info.value.MjType == MaJiangPaiTypes.Back)
        {
            if (info.type == MJPUIType.SHOU || info.type == MJPUIType.MO)
            {
                return "back1";
            }
            return "back";
        }
		return info.value.getSpriteName();
        #endregion
    }
	
	private void LoadPrefab()
	{
		// Every prefab is a child of one root resource, found by path and stored under its
		// MJPUIPreName key for GetPaiPrefab and GetPrefab.
		GameObject MJPUI = Resources.Load("Prefabs/MJPUI") as GameObject;
		mPrefab[MJPUIPreName.ALL] = MJPUI;
		
		mPrefab[MJPUIPreName.PANEL]	= MJPUI.transform.Find("PANEL").gameObject;
		
		mPrefab[MJPUIPreName.PAI_SHOU] = MJPUI.transform.Find("PAI/SHOU").gameObject;
		mPrefab[MJPUIPreName.PAI_PG] = MJPUI.transform.Find("PAI/PG").gameObject;
		mPrefab[MJPUIPreName.PAI_VERTICAL ] = MJPUI.transform.Find("PAI/VERTICAL").gameObject;
		mPrefab[MJPUIPreName.PAI_AGAINST ] = MJPUI.transform.Find("PAI/AGAINST").gameObject;
		mPrefab[MJPUIPreName.PAI_LEFT ] = MJPUI.transform.Find("PAI/LEFT").gameObject;
		mPrefab[MJPUIPreName.PAI_RIGHT ] = MJPUI.transform.Find("PAI/RIGHT").gameObject;
		
		mPrefab[MJPUIPreName.PAI_COUNT_SHOU] = MJPUI.transform.Find("PAI/COUNT/SHOU").gameObject;
		mPrefab[MJPUIPreName.PAI_COUNT_PG] = MJPUI.transform.Find("PAI/COUNT/PG").gameObject;
	}
	private GameObject GetPaiPrefab(MJPUIInfo info)
	{
		Orientation dir = MJPUI.TurnSite(info.own);
		// PAI_SHOU is the fallback, used for the local seat's hand and drawn tiles and for any
		// unlisted orientation. The other seats use one prefab for every type.
		MJPUIPreName name = MJPUIPreName.PAI_SHOU;
		switch (dir) {
		case Orientation.Self:
			if( info.type == MJPUIType.DA )
			{
				name = MJPUIPreName.PAI_VERTICAL;
			}else if( info.type == MJPUIType.PENG || info.type == MJPUIType.GANG ){
				name = MJPUIPreName.PAI_PG;
			}
			break;
		case Orientation.Against:
			name = MJPUIPreName.PAI_AGAINST;
			break;
		case Orientation.Left:
			name = MJPUIPreName.PAI_LEFT;
			break;
		case Orientation.Right:
			name = MJPUIPreName.PAI_RIGHT;
			break;
		default:
			break;
		}
		return mPrefab[name] as GameObject;
	}

	/// <summary>
	/// Sorts the list. 排序牌
	/// </summary>
	/// <returns>The list.</returns>
	/// <param name="list">List.</param>
	public List<MJPUIInfo> Sort(List<MJPUIInfo> list)
	{
		// A bubble sort in place, ordered by MjType and then MjValue. Each pass pushes the largest
		// remaining tile to the end, so the scanned range shrinks by one, and sorting stops after
		// a pass with no swap. For example, values 3,1,2 become 1,3,2 and then 1,2,3 in the first
		// pass, and the second pass stops. Equal tiles never swap, and the same list is returned.
		int x,n;
		bool found = true;
		
		n=list.Count;
		found = true;
		while( found )
		{
			found = false;
			for(x=1 ; x < n ; x++)
			{
				if( list[x-1].value.MjType > list[x].value.MjType ||
				   (list[x-1].value.MjType == list[x].value.MjType && list[x-1].value.MjValue > list[x].value.MjValue))
				{
                    MJPUIInfo obj = list[x - 1];
                    list[x - 1] = list[x];
                    list[x] = obj;
                    found = true;
                }
			}
			n = n-1;
		}
		return list;
	}
	
	public GameObject GetPrefab(MJPUIPreName name)
	{
		// A missing key gives null from the Hashtable, and the as cast also gives null for a value
		// that is not a GameObject.
		return mPrefab[name] as GameObject;
	}
	
	public void Clear()
	{
		// The singleton is dropped last, so the next Instance call builds a fresh object and
		// reloads the prefabs.
		if( MJPUIPanel.Instance != null )
		{
			MJPUIPanel.Instance.Clear();
		}
		Data.Clear();
		MJPUIAnim.Instance.Clear();

		mInstance = null;
	}

	//转换信息site信息
	public static Orientation TurnSite(SitDirection site)
	{
        // The seat-to-screen mapping is delegated to GamingData. The overload below is its
        // reverse, which Update uses to filter by seat.
        return GamingData.translateTheDir(site);
	}
    public static SitDirection TurnSite(Orientation site)
    {
        return GamingData.reverseTranslateTheDir(site);
    }
}
