/*
 * Holds one player's progress on one achievement and turns it to and from a key-value data object
 * for saving. ToData writes all five fields under the same keys that LoadData reads, so a saved
 * object loads back to the same values.
 */
using Zendenor;
using Zenject;

namespace Zenrorel.AirlineTycoon.Data
{
  public class PlayerAchievementData : ISaveGame
  {
    /// <summary>
    /// Starts an entry with an empty id, zero value and progress, and both flags false, ready for
    /// LoadData to fill.
    /// </summary>
    public PlayerAchievementData()
    {
      AchievementId = string.Empty;
      Value = 0;
      Progression = 0;
      IsCompleted = false;
      IsClaimed = false;
    }

    public PlayerAchievementData(string achievementId, int value, int progression, bool isCompleted, bool isClaimed)
    {
      AchievementId = achievementId;
      Value = value;
      Progression = progression;
      IsCompleted = isCompleted;
      IsClaimed = isClaimed;
    }

    public string AchievementId { get; private set; }
    public int Value { get; private set; }
    public int Progression { get; set; }
    public bool IsCompleted { get; set; }
    public bool IsClaimed { get; set; }

    public void LoadData(IDataObject data)
    {
      // Each key is read only when present, so a save lacking a key keeps the value already held.
      if (data.ContainsKey("AchievementId")) AchievementId = data.GetString("AchievementId");
      if (data.ContainsKey("Value")) Value = data.GetInt("Value").Value;
      if (data.ContainsKey("Progression")) Progression = data.GetInt("Progression").Value;
      if (data.ContainsKey("IsCompleted")) IsCompleted = data.GetBoolean("IsCompleted").Value;
      if (data.ContainsKey("IsClaimed")) IsClaimed = data.GetBoolean("IsClaimed").Value;
    }

    public IDataObject ToData()
    {
      var dataObject = new DataObject();
      dataObject.AddString("AchievementId", AchievementId);
      dataObject.AddInt("Value", Value);
      dataObject.AddInt("Progression", Progression);
      dataObject.AddBoolean("IsCompleted", IsCompleted);
      dataObject.AddBoolean("IsClaimed", IsClaimed);
      return dataObject;
    }
  }
}
