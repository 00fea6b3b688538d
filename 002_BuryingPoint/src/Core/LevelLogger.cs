/*
 * Wraps an ILogger and drops messages below a minimum level. Each method checks its own level
 * against m_level and forwards the message only if a target logger exists; with a null target
 * nothing is written.
 */
using System;

namespace BuryingPoint.Core
{
    /// <summary>
    /// 按日志等级过滤后交给外部日志输出
    /// </summary>
    internal class LevelLogger : ILogger
    {
        private readonly ILogger m_logger;
        private readonly EM_LOG_LEVEL m_level;

        public LevelLogger(ILogger logger, EM_LOG_LEVEL level)
        {
            m_logger = logger;
            m_level = level;
        }

        private bool enabled(EM_LOG_LEVEL level)
        {
            // The check compares the enum's numeric values, so EM_LOG_LEVEL must be declared in
            // rising severity for the filter to work; a null logger disables every level, as in
            // Common's default.
            return m_logger != null && level >= m_level;
        }

        public void Info(string content, params object[] args)
        {
            if (enabled(EM_LOG_LEVEL.INFO))
                m_logger.Info(content, args);
        }

        public void Warning(string content, params object[] args)
        {
            if (enabled(EM_LOG_LEVEL.WARNING))
                m_logger.Warning(content, args);
        }

        public void Error(string content, params object[] args)
        {
            if (enabled(EM_LOG_LEVEL.ERROR))
                m_logger.Error(content, args);
        }

        public void Exception(string content, Exception exp, params object[] args)
        {
            if (enabled(EM_LOG_LEVEL.EXCEPTION))
                m_logger.Exception(content, exp, args);
        }
    }
}
