/// <summary>
/// Called when a sprite animation stops after playing its set number of times.
/// </summary>
public delegate void AnimStopOnPlayTimes();
