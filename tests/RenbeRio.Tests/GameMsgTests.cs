/*
 * Checks that a game message sent through CommModule comes back on the shared NetMsgQueue as a
 * MsgItem holding a full frame, and that the speaker message's free size reflects its text. The
 * constructor empties the queue first, and WaitForIds drains it, polling every 20 ms until a
 * matching item arrives or the timeout throws.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Eldeto.Common;
using GameServer;
using Xunit;

namespace RenbeRio.Tests
{
    public class GameMsgTests : IClassFixture<HallFixture>
    {
        public GameMsgTests(HallFixture fixture)
        {
            // Leftover items from other tests would otherwise be drained first and could be taken
            // as this test's answer.
            NetMsgQueue.Clear();
        }

        /// <summary>
        /// Takes UI messages off NetMsgQueue until one with the given ids arrives.
        /// </summary>
        private static MsgItem WaitForIds(byte idMain, byte idSub, int timeoutMs = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                while (NetMsgQueue.Count > 0)
                {
                    // Items with other ids are taken off and dropped, not put back.
                    MsgItem item = NetMsgQueue.Next;
                    if (item != null && item.idMain == idMain && item.idSub == idSub)
                    {
                        return item;
                    }
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException(string.Format("no ({0},{1}) within {2} ms", idMain, idSub, timeoutMs));
        }

        [Fact]
        public void GameMsg_SentAsMsgItem_ComesBackAsMsgItemWithTheFrame()
        {
            // A python-framed game message: u32 size (id and payload), u32 message id, payload.
            byte[] body = { 7, 0, 0, 0, 0x01, 0x10, 0, 0, 0x7B, 0x00, 0xFF };

            CommModule.SendMsgUnknown(new MsgItem(HallServer.GameMain, HallServer.GameSub, body));

            MsgItem item = WaitForIds(HallServer.GameMain, HallServer.GameSub);
            byte[] frame = Assert.IsType<byte[]>(item.msg);
            MsgHead head = new MsgHead(frame, 0);
            // The head's size counts the whole frame, head included.
            Assert.Equal(frame.Length, head.size);
            Assert.Equal(HallServer.GameMain, head.idMain);
            Assert.Equal(HallServer.GameSub, head.idSub);
            // The bytes after the head equal the body that was sent.
            Assert.Equal(body, frame.Skip(MsgPacket.HEAD_SIZE).ToArray());
        }

        [Fact]
        public void LittleSpeaker_FreeSizeIsWhatTheTextLeavesOfItsBuffer()
        {
            Prop_Use_LittleSpeaker msg = new Prop_Use_LittleSpeaker();
            Utils.Utf8StringToGBKBytes("hello", msg.strDat);

            // 256 bytes, less the 5 of the text and its closing zero.
            Assert.Equal(250, msg.GetFreeSize());
        }
    }
}
