// Stand-in for the game server's XLCH mahjong table: what it tells the player of the round beside
// the play - each seat's ready (the player's, then the table's own seats, which are always ready),
// the round's begin with its banker and the room's base score a moment after the readies (their
// hints are on the table until then), the two dice thrown at the deal,
// and the tiles left in the wall after the deal and after each draw. A ready while the player's
// round is on, or the one the client answers the begin with, is not taken; a player who leaves his
// seat ends his game.
using System;
using System.IO;
using System.Threading;
using Eldeto.Game.MaJiang.Base;

namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// The room's base score (底分): what a mahjong win takes from each seat that pays.
        /// </summary>
        public uint BaseScore = 1;
    }

    public partial class MahjongTable
    {
        /// <summary>
        /// The dice at the deal change nothing at the table: they are thrown with a random of their
        /// own, so that a seeded table's wall and change of three stay its seed's.
        /// </summary>
        private readonly Random mDealDice = new Random();

        /// <summary>
        /// How long the seats' readies stay on the table before the round begins.
        /// </summary>
        private const int BEGIN_PAUSE_MS = 1000;

        /// <summary>
        /// The player has left his seat (the hall answers his leave): his game ends with it, and his
        /// next ready deals a new one.
        /// </summary>
        private void leave(uint userId)
        {
            lock (mGames)
            {
                mGames.Remove(userId);
            }
        }

        /// <summary>
        /// Whether the player's ready is not taken: it answers his round's begin (while the round is
        /// on, or after the table has played it out for him on trust), or his round is on.
        /// </summary>
        private bool readyBefore(uint userId)
        {
            MahjongGame game = gameOf(userId);
            if (game == null)
            {
                return false;
            }
            lock (game)
            {
                if (game.BeginUnanswered)
                {
                    game.BeginUnanswered = false;
                    return true;
                }
                return !game.Over;
            }
        }

        /// <summary>
        /// The player is ready, and the table's seats with him: each seat's ready, his first.
        /// </summary>
        private static void sendReady(MahjongGame game)
        {
            for (int i = 0; i < SEATS; i++)
            {
                MsgUserReady ready = new MsgUserReady();
                ready.Idx = (SitDirection)(((int)game.Self + i) % SEATS);
                send(game, ready);
            }
        }

        /// <summary>
        /// The round begins a moment after the readies, unless the player has left his seat or said
        /// ready again by then; a player gone in between finds it on when he comes back.
        /// </summary>
        private void beginLater(uint userId, MahjongGame game)
        {
            new Thread(() =>
            {
                Thread.Sleep(BEGIN_PAUSE_MS);
                if (gameOf(userId) != game)
                {
                    return;
                }
                lock (game)
                {
                    game.Over = false;
                    try
                    {
                        start(game);
                    }
                    catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                    {
                        // His connection went in the pause: the round is on for his return (Restore).
                    }
                }
            }) { IsBackground = true, Name = "MahjongTable.begin" }.Start();
        }

        /// <summary>
        /// The round begins: its banker, and the room's base score.
        /// </summary>
        private static void sendBegin(MahjongGame game)
        {
            MsgGameBegin2 begin = new MsgGameBegin2();
            begin.Banker = game.Self;
            send(game, begin);
            game.BeginUnanswered = true;
            MsgBaseScore score = new MsgBaseScore();
            score.Score = game.BaseScore;
            send(game, score);
        }

        /// <summary>
        /// The two dice thrown at the deal.
        /// </summary>
        private void sendDice(MahjongGame game)
        {
            MsgMjDice dice = new MsgMjDice();
            lock (mDealDice)
            {
                dice.Dice1 = (byte)mDealDice.Next(1, 7);
                dice.Dice2 = (byte)mDealDice.Next(1, 7);
            }
            send(game, dice);
        }

        /// <summary>
        /// The tiles left in the wall.
        /// </summary>
        private static void sendWallNum(MahjongGame game)
        {
            MsgShowWallNum wall = new MsgShowWallNum();
            wall.Num = (byte)game.Wall.Count;
            send(game, wall);
        }
    }
}
