/// <summary>
/// Screen seat of a player: the local position 1 to 4 that PlayControl's getStation gives.
/// </summary>
public enum Oritation
{
}
