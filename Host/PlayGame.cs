using System.IO;
using RenbeRio.Helper.EventSystems;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RenbeRio.Tests")]

namespace Host
{
    /// <summary>
    /// The player's part of --play: a tap on the game's slot in the hall, then a tap on the gold-room
    /// tile of the room list; each tap is the event system's pointer click on the object, and the
    /// game's own handlers take it from there.
    /// </summary>
    public sealed class PlayGame
    {
        private readonly ushort mGameId;
        private readonly TextWriter mOutput;
        private bool mSlotTapped;
        private GameObject mRoomTile;
        private bool mRoomTapped;

        public PlayGame(ushort gameId, TextWriter output)
        {
            mGameId = gameId;
            mOutput = output;
        }

        /// <summary>
        /// Taps through from the hall to the game and runs frames until its table is entered.
        /// </summary>
        public bool Run(HostLoop host, double timeoutSeconds)
        {
            bool entered = host.RunUntil(() =>
            {
                Step();
                return SubGameScene.TableEntered();
            }, timeoutSeconds);
            if (entered)
            {
                mOutput.WriteLine("[host] table entered: {0} ({1} started)", host.CurrentScene, SubGameScene.ManagerName());
            }
            return entered;
        }

        /// <summary>
        /// One frame of the player: taps what is up and not tapped yet.
        /// </summary>
        internal void Step()
        {
            string scene = SceneManager.GetActiveScene().name;
            if (!mSlotTapped && scene == "Hall" && HostLoop.PanelIsShowing("Panel_Hall"))
            {
                GameObject slot = GameSlot(mGameId);
                if (slot != null)
                {
                    mOutput.WriteLine("[host] tap: game slot " + slot.name);
                    mSlotTapped = Tap(slot);
                }
            }
            else if (!mRoomTapped && scene == "Room" && HostLoop.PanelIsShowing("Panel_Rooms"))
            {
                if (mRoomTile == null)
                {
                    // The room list's tiles are named as its click handler reads them ("gold", "score",
                    // "match"); the placeholder tile gets the project's click relay to its view, which
                    // finds the view when it starts, so the tap comes a frame later.
                    mRoomTile = GameObject.Find(LobbyScene.PanelRootPath + "/Panel_Rooms").transform.Find("gold").gameObject;
                    mRoomTile.GetComponent<UGUIClickTrigger>();
                }
                else
                {
                    mOutput.WriteLine("[host] tap: room tile " + mRoomTile.name);
                    mRoomTapped = Tap(mRoomTile);
                }
            }
        }

        /// <summary>
        /// The hall's slot for the game, as the player finds it among the shown games.
        /// </summary>
        private static GameObject GameSlot(ushort gameId)
        {
            foreach (UIHallGameItem item in Object.FindObjectsOfType<UIHallGameItem>())
            {
                if (item.GameID == gameId && item.gameObject.activeInHierarchy)
                {
                    return item.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A tap as the event system hands it on: a pointer click on the object pressed.
        /// </summary>
        private static bool Tap(GameObject target)
        {
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.pointerPress = target;
            return ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
        }
    }
}
