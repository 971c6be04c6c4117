/*
 * Holds one player quest (its template, target value, destination city, progress, completion and
 * claim flags, and a list of reward numbers) and saves it as a data object. LoadData and ToData
 * share the same seven keys, so a saved quest reads back to equal values.
 */
using System.Collections.Generic;
using Zendenor;
using Zenject;

namespace Zenrorel.AirlineTycoon.Data
{
  public class PlayerQuestData : ISaveGame
  {
    public PlayerQuestData()
    {
      QuestTemplateId = string.Empty;
      Value = 0;
      DestinationCityId = string.Empty;
      Progression = 0;
      IsCompleted = false;
      IsClaimed = false;
      // Reward starts as an empty list, so ToData has a list to write even for a quest that was
      // never loaded.
      Reward = new List<int>();
    }

    /// <summary>
    /// The reward list is kept as the given reference, not copied.
    /// </summary>
    public PlayerQuestData(string id, string questTemplateId, int value, string destinationCityId, int progression, bool isCompleted, bool isClaimed, IList<int> reward)
    {
      QuestTemplateId = questTemplateId;
      Value = value;
      DestinationCityId = destinationCityId;
      Progression = progression;
      IsCompleted = isCompleted;
      IsClaimed = isClaimed;
      Reward = reward;
    }

    public string QuestTemplateId { get; private set; }
    public int Value { get; private set; }
    public string DestinationCityId { get; private set; }
    public int Progression { get; set; }
    public bool IsCompleted { get; set; }
    public bool IsClaimed { get; set; }
    public IList<int> Reward { get; private set; }

    public void LoadData(IDataObject data)
    {
      // Missing keys leave the current values, so a save without Reward keeps the empty list from
      // the constructor.
      if (data.ContainsKey("QuestTemplateId")) QuestTemplateId = data.GetString("QuestTemplateId");
      if (data.ContainsKey("Value")) Value = data.GetInt("Value").Value;
      if (data.ContainsKey("DestinationCityId")) DestinationCityId = data.GetString("DestinationCityId");
      if (data.ContainsKey("Progression")) Progression = data.GetInt("Progression").Value;
      if (data.ContainsKey("IsCompleted")) IsCompleted = data.GetBoolean("IsCompleted").Value;
      if (data.ContainsKey("IsClaimed")) IsClaimed = data.GetBoolean("IsClaimed").Value;
      // Unlike the calendar occurrences, the reward list is replaced by the one read from the data
      // rather than appended to.
      if (data.ContainsKey("Reward")) Reward = data.GetIntList("Reward");
    }

    public IDataObject ToData()
    {
      var dataObject = new DataObject();
      dataObject.AddString("QuestTemplateId", QuestTemplateId);
      dataObject.AddInt("Value", Value);
      dataObject.AddString("DestinationCityId", DestinationCityId);
      dataObject.AddInt("Progression", Progression);
      dataObject.AddBoolean("IsCompleted", IsCompleted);
      dataObject.AddBoolean("IsClaimed", IsClaimed);
      dataObject.AddIntList("Reward", Reward);
      return dataObject;
    }
  }
}
