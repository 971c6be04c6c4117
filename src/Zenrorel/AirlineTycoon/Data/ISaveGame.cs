namespace Zenrorel.AirlineTycoon.Data
{
    /// <summary>
    /// A part of the player's save that reads itself from and writes itself to a data object.
    /// </summary>
    public interface ISaveGame
    {
    }
}
