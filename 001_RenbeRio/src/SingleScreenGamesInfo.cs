/*
 * Builds the hall slots for one screen of games. GameUIInfo takes slot objects from the resource
 * pool for single games and collections and handles clicks on game slots. SingleScreenGamesInfo
 * holds the screen's game and collection lists; on UpdateSlots it returns its previous slots to
 * the pool and creates fresh ones under the given parent. A game slot is tied to its sub-game's
 * download progress when that sub-game is known, and a click either opens the next view or offers
 * a download.
 */
using System;
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;

/// <summary>
/// Base for screen info: stores the prefab names and provides the slot factories and the game-click
/// handler.
/// </summary>
public class GameUIInfo
{
	protected string GameSlotPrefab;

	protected string CollectionSlotPrefab;

	public GameUIInfo(string gameSlotPrefab, string collectionSlotPrefab)
	{
		this.GameSlotPrefab = gameSlotPrefab;
		this.CollectionSlotPrefab = collectionSlotPrefab;
	}

	/// <summary>
	/// Takes a pooled prefab from Prefabs/Games/, named from the lowercase English game name and
	/// the game id; for example "Fish" with id 7 gives "fish_7". The instance is then named by
	/// order id and English name, and its package name is a fixed prefix plus the lowercase name.
	/// </summary>
	protected UIHallGameItem CreateGameSlot(GameNode gameInfo, Transform parent)
	{
		string text = gameInfo.GameEName.ToLower();
		string text2 = StringUtils.Contact(new object[]
		{
			text,
			"_",
			gameInfo.gameID
		});
		GameObject objectFromPool = ResourcePools.Instance.GetObjectFromPool(text2, "Prefabs/Games/", true, 1, false, "Games");
		objectFromPool.transform.SetParent(parent);
		objectFromPool.transform.localPosition = Vector3.zero;
		objectFromPool.transform.localScale = Vector3.one;
		objectFromPool.name = StringUtils.Contact(new object[]
		{
			gameInfo.byOrderID,
			" ",
			gameInfo.GameEName
		});
		UIHallGameItem component = objectFromPool.GetComponent<UIHallGameItem>();
		component.PkgName = StringUtils.Contact(new object[]
		{
			"com.solravan.",
			text
		});
		component.GameID = gameInfo.gameID;
		return component;
	}

	/// <summary>
	/// Uses the CollectionSlotPrefab passed to the constructor and names the instance by the
	/// collection type's integer value. Package name and game id are cleared, so the slot carries
	/// no game identity.
	/// </summary>
	protected UIHallGameItem CreateCollectionSlot(CollectionGamesInfo gameInfo, Transform parent)
	{
		GameObject objectFromPool = ResourcePools.Instance.GetObjectFromPool(this.CollectionSlotPrefab, "Prefabs/UISlots/", true, 2, false, string.Empty);
		objectFromPool.transform.SetParent(parent);
		objectFromPool.transform.localPosition = Vector3.zero;
		objectFromPool.transform.localScale = Vector3.one;
		objectFromPool.name = StringUtils.Contact(new object[]
		{
			(int)gameInfo.CollectionType
		});
		UIHallGameItem component = objectFromPool.GetComponent<UIHallGameItem>();
		component.PkgName = string.Empty;
		component.GameID = 0;
		return component;
	}

	/// <summary>
	/// Expects args[0] to be the slot and args[1] its GameNode, as registered in UpdateGames; fewer
	/// than two arguments are ignored. When GameCheck passes, the next view for the selected
	/// sub-game is shown. When it fails but sets its out flag, a download with a tip starts for the
	/// sub-game found by package name.
	/// </summary>
	protected void OnClickGame(params object[] args)
	{
		if (args == null || args.Length <= 1)
		{
			return;
		}
		UIHallGameItem uIHallGameItem = (UIHallGameItem)args[0];
		GameNode node = (GameNode)args[1];
		string pkgName = uIHallGameItem.PkgName;
		DebugLog.Log("OnClickGame : {0}，{1}", new object[]
		{
			pkgName,
			uIHallGameItem.GameID
		});
		bool flag;
		if (Singleton<SubGameManager>.Instance.GameCheck(pkgName, node, out flag, true))
		{
			BaseSubGame curSelectSubGame = JYHallModel.Singleton.CurSelectSubGame;
			if (curSelectSubGame == null)
			{
				DebugLog.LogErr("CurSelectSubGame is Null:{0}", new object[]
				{
					pkgName
				});
				return;
			}
			Singleton<SubGameManager>.Instance.ShowNextView(curSelectSubGame);
			return;
		}
		else if (flag)
		{
			BaseSubGame subGame = Singleton<SubGameFactory>.Instance.GetSubGame(pkgName);
			Singleton<SubGameManager>.Instance.DownloadWithTip(uIHallGameItem, subGame);
		}
	}

	private void OnClickGame(string pkgName, GameNode node, UIHallGameItem slot)
	{
	}
}
public class SingleScreenGamesInfo : GameUIInfo
{
	/// <summary>
	/// Games shown on this screen; UpdateGames creates one slot per entry, in list order.
	/// </summary>
	public List<GameNode> CommonGameNodes
	{
		get;
		set;
	}

	/// <summary>
	/// Collections on this screen; each gets a slot whose inner grid it fills, and
	/// ReleaseCollectionSlots calls Release on each of them.
	/// </summary>
	public List<CollectionGamesInfo> CollectionGameNodes
	{
		get;
		set;
	}

	/// <summary>
	/// Unhooks the click and download-progress callbacks before returning each slot to the pool, so
	/// reused objects carry no stale handlers.
	/// </summary>
	private void ReleaseCommonGameSlots()
	{
		for (int i = this.CommonGameSlots.Count - 1; i >= 0; i--)
		{
			Singleton<HelperClick>.Instance.RemoveOnClickEvent(this.CommonGameSlots[i].gameObject);
			this.CommonGameSlots[i].RemoveDownloadProgressCallBack();
			ResourcePools.Instance.ReturnObjectToPool(this.CommonGameSlots[i].gameObject);
		}
		this.CommonGameSlots.Clear();
	}

	/// <summary>
	/// Returns the collection slots to the pool, then releases each collection's contents;
	/// UpdateCollections repeats the first part itself but never calls Release.
	/// </summary>
	public void ReleaseCollectionSlots()
	{
		for (int i = this.CollectionGameNodesSlots.Count - 1; i >= 0; i--)
		{
			Singleton<HelperClick>.Instance.RemoveOnClickEvent(this.CollectionGameNodesSlots[i].gameObject);
			ResourcePools.Instance.ReturnObjectToPool(this.CollectionGameNodesSlots[i].gameObject);
		}
		this.CollectionGameNodesSlots.Clear();
		for (int j = this.CollectionGameNodes.Count - 1; j >= 0; j--)
		{
			this.CollectionGameNodes[j].Release();
		}
	}

	public SingleScreenGamesInfo(string gameSlotPrefab, string collectionSlotPrefab) : base(gameSlotPrefab, collectionSlotPrefab)
	{
		this.CommonGameNodes = new List<GameNode>();
		this.CollectionGameNodes = new List<CollectionGamesInfo>();
	}

	/// <summary>
	/// Slots created by the last UpdateGames call; ReleaseCommonGameSlots empties it.
	/// </summary>
	public List<UIHallGameItem> CommonGameSlots = new List<UIHallGameItem>();

	public List<UIHallGameItem> CollectionGameNodesSlots = new List<UIHallGameItem>();

	/// <summary>
	/// Rebuilds the games first and the collections second under the same parent, so the collection
	/// slots come after the game slots in child order.
	/// </summary>
	public void UpdateSlots(Transform slotParent)
	{
		this.UpdateGames(slotParent);
		this.UpdateCollections(slotParent);
	}

	private void UpdateGames(Transform slotParent)
	{
		this.ReleaseCommonGameSlots();
		int num = 0;
		foreach (GameNode current in this.CommonGameNodes)
		{
			UIHallGameItem uIHallGameItem = base.CreateGameSlot(current, slotParent);
			this.CommonGameSlots.Add(uIHallGameItem);
			// Example: game id 7 uses the icon GameIcon_7.
			string iconName = string.Format("{0}_{1}", "GameIcon", current.gameID);
			uIHallGameItem.SetGameInfo(current.GameCName, iconName, EM_HallGameItemType.Single);
			string pkgName = string.Format("com.solravan.{0}", current.GameEName.ToLower());
			BaseSubGame subGame = Singleton<SubGameFactory>.Instance.GetSubGame(pkgName);
			// Without a known sub-game the slot is still shown and clickable, but it gets no
			// progress callbacks.
			if (subGame != null)
			{
				subGame.DownloadingProgress.SetCallBack(new Action<double>(uIHallGameItem.UpdateDownloadProgress), new Action(uIHallGameItem.EnableAnim));
				uIHallGameItem.SetSubGame(subGame);
			}
			UtilGameObject.SetActiveself(uIHallGameItem.gameObject, true);
			Singleton<HelperClick>.Instance.AddOnClickEvent(uIHallGameItem.gameObject, new Action<object[]>(this.OnClickGame), new object[]
			{
				uIHallGameItem,
				current
			});
			num++;
		}
	}

	private void UpdateCollections(Transform slotParent)
	{
		for (int i = this.CollectionGameNodesSlots.Count - 1; i >= 0; i--)
		{
			Singleton<HelperClick>.Instance.RemoveOnClickEvent(this.CollectionGameNodesSlots[i].gameObject);
			ResourcePools.Instance.ReturnObjectToPool(this.CollectionGameNodesSlots[i].gameObject);
		}
		this.CollectionGameNodesSlots.Clear();
		foreach (CollectionGamesInfo current in this.CollectionGameNodes)
		{
			UIHallGameItem uIHallGameItem = base.CreateCollectionSlot(current, slotParent);
			this.CollectionGameNodesSlots.Add(uIHallGameItem);
			uIHallGameItem.ItemType = EM_HallGameItemType.Collection;
			uIHallGameItem.SetGameInfo("合集", string.Empty, EM_HallGameItemType.Collection);
			// The collection lays out its own game icons inside this slot's GameGrid.
			current.UpdateSlots(false, uIHallGameItem.GameGrid.transform, EM_HallGameItemType.GameIconInCollection);
			UtilGameObject.SetActiveself(uIHallGameItem.gameObject, true);
			Singleton<HelperClick>.Instance.AddOnClickEvent(uIHallGameItem.gameObject, new Action<object[]>(this.OnClickCollection), new object[]
			{
				uIHallGameItem
			});
		}
	}

	/// <summary>
	/// Linear search: true as soon as any collection has the given type, false for an empty list.
	/// </summary>
	public bool CollectionContains(EM_GameCollectionType type)
	{
		for (int i = 0; i < this.CollectionGameNodes.Count; i++)
		{
			if (this.CollectionGameNodes[i].CollectionType == type)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Opens the collection panel and plays its show tween from the clicked slot's world position.
	/// </summary>
	private void OnClickCollection(params object[] args)
	{
		if (args == null || args.Length <= 0)
		{
			return;
		}
		UIHallGameItem uIHallGameItem = (UIHallGameItem)args[0];
		GameCollectionView gameCollectionView = Singleton<UIViewManager>.Instance.ShowUI<GameCollectionView>("Panel_GameCollection", false);
		gameCollectionView.DoShowTween(uIHallGameItem.transform.position, true);
	}
}
