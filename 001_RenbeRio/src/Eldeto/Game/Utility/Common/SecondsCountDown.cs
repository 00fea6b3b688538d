/*
 * A countdown that Begin restarts; LeftSeconds derives the remaining seconds from the clock on
 * each read, with no timer running.
 */
using System;

namespace Eldeto.Game.Utility.Common
{
    /// <summary>
    /// 秒数倒计时：Begin 之后 LeftSeconds 按实际经过的整秒递减，到时后为负数。
    /// </summary>
    public class SecondsCountDown
    {
        private int m_Seconds;
        private DateTime m_BeginTime = DateTime.Now;

        public void Begin(int seconds)
        {
            m_Seconds = seconds;
            m_BeginTime = DateTime.Now;
        }

        public int LeftSeconds
        {
            // Elapsed time is truncated to whole seconds: Begin(10) then 3.7 s later gives 7, and
            // 11.2 s later gives -1.
            get { return m_Seconds - (int)(DateTime.Now - m_BeginTime).TotalSeconds; }
        }
    }
}
