namespace RenbeRio.Helper
{
    /// <summary>
    /// Task codes of SCMTaskResult.TaskType: 160 for the common tasks (connecting among them),
    /// 163 for entering a room, which moves from the hall to the game server.
    /// </summary>
    public enum EM_SCM_TASK
    {
        SCM_TASK_LINK = 160,
        SCM_TASK_SWITCHSERVER_HALL_TO_GAME = 163,
    }
}
