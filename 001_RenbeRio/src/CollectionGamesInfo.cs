/*
 * Lays out a collection's game slots under a parent transform and tears them down again.
 * UpdateSlots first calls Release, which unregisters clicks and returns both the tracked slots and
 * every child still under the parent to ResourcePools. It then builds one slot per GameNode, in
 * list order, with CreateGameSlot from the base class. GameNodes must be filled before UpdateSlots
 * runs, and GameSlots then holds exactly the slots made by the last call.
 */
using System.Collections.Generic;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class CollectionGamesInfo : GameUIInfo
{
    public CollectionGamesInfo(string gameSlotPrefab, Transform slotParent) : base(gameSlotPrefab, null)
    {
        GameNodes = new List<GameNode>();
        GameSlots = new List<UIHallGameItem>();
        mSlotParent = slotParent;
    }

    public List<GameNode> GameNodes { get; set; }

    public List<UIHallGameItem> GameSlots { get; set; }

    private Transform mSlotParent;
    public EM_GameCollectionType CollectionType;
    public string Title;

    public void UpdateSlots(bool canClickGame, Transform slotParent, EM_HallGameItemType type)
    {
        // The new parent is stored before Release, because Release empties the children of
        // mSlotParent.
        mSlotParent = slotParent;
        mSlotParent.gameObject.SetActiveself(true);
        Release();
        foreach (var node in GameNodes)
        {
            UIHallGameItem slotTemp = CreateGameSlot(node, mSlotParent);
            GameSlots.Add(slotTemp);
            var icon = StringUtils.Contact("GameIcon_", node.gameID);
            slotTemp.SetGameInfo(node.GameCName, icon, type);
            slotTemp.gameObject.SetActiveself(true);
            if (canClickGame)
            {
                Singleton<HelperClick>.Instance.AddOnClickEvent(slotTemp.gameObject, OnClickGame, slotTemp, node);
            }
            else
            {
                // Removing the event in this branch ensures a slot has no click handler when
                // clicking is turned off.
                Singleton<HelperClick>.Instance.RemoveOnClickEvent(slotTemp.gameObject);
            }
        }
    }

    public void Release()
    {
        for (int i = GameSlots.Count - 1; i >= 0; i--)
        {
            Singleton<HelperClick>.Instance.RemoveOnClickEvent(GameSlots[i].gameObject);
            ResourcePools.Instance.ReturnObjectToPool(GameSlots[i].gameObject);
        }

        // Walking from the last index keeps the loop correct if returning a child detaches it from
        // the parent. mSlotParent must be non-null here, so with a null parent from the
        // constructor, call UpdateSlots first.
        for (int i = mSlotParent.childCount - 1; i >= 0; i--)
        {
            var child = mSlotParent.GetChild(i);
            Singleton<HelperClick>.Instance.RemoveOnClickEvent(child.gameObject);
            ResourcePools.Instance.ReturnObjectToPool(child.gameObject);
        }

        GameSlots.Clear();
    }
}
