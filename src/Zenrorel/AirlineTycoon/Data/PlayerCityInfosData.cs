/*
 * Holds one city's saved state for a player (level, passenger figure, upgrade and event timings,
 * and status) and converts it to and from a data object. LoadData reads each key that is present,
 * then ProcessVersion replays migration steps from the save's version up to
 * PlayerSaveGame.targetVersion. Older saves are therefore adjusted after the plain values are in
 * place. The owning PlayerSaveGame is passed in only to supply that version.
 */
using UnityEngine;
using Zendenor;
using Zenject;
using Debug = UnityEngine.Debug;

namespace Zenrorel.AirlineTycoon.Data
{
  public class PlayerCityInfosData : ISaveGame
  {
    /// <summary>
    /// Read only in LoadData, for its Version, so it must be non-null before LoadData runs.
    /// </summary>
    private readonly PlayerSaveGame playerSaveGame;
    
    public PlayerCityInfosData(PlayerSaveGame playerSaveGame)
    {
      this.playerSaveGame = playerSaveGame;
      
      // A fresh city starts at level 1, with every time, status and passenger value at zero and
      // empty ids.
      CityId                  = string.Empty;
      Level                   = 1;
      LastPassengers          = 0f;
      LastPassengersUpdateTime = 0;
      UpgradeStartTime        = 0;
      UpgradeEndTime          = 0;
      UpgradeBonusTime        = 0;
      Status                  = 0;
      EventStartTime          = 0;
      EventEndTime            = 0;
      EventId                 = string.Empty;
    }

    public PlayerCityInfosData(
        PlayerSaveGame playerSaveGame,
        string cityId,
        int level,
        float lastPassengers,
        int lastPassengersUpdateTime,
        int upgradeStartTime,
        int upgradeEndTime,
        int upgradeBonusTime,
        int status,
        int eventStartTime,
        int eventEndTime,
        string eventId)
    {
      this.playerSaveGame         = playerSaveGame;
      CityId                      = cityId;
      Level                       = level;
      LastPassengers              = lastPassengers;
      LastPassengersUpdateTime    = lastPassengersUpdateTime;
      UpgradeStartTime            = upgradeStartTime;
      UpgradeEndTime              = upgradeEndTime;
      UpgradeBonusTime            = upgradeBonusTime;
      Status                      = status;
      EventStartTime              = eventStartTime;
      EventEndTime                = eventEndTime;
      EventId                     = eventId;
    }

    public string CityId { get; private set; }
    public int Level { get; set; }
    public float LastPassengers { get; set; }
    public int LastPassengersUpdateTime { get; set; }
    public int UpgradeStartTime { get; private set; }
    public int UpgradeEndTime { get; private set; }
    public int UpgradeBonusTime { get; private set; }
    public int Status { get; set; }
    public int EventStartTime { get; private set; }
    public int EventEndTime { get; private set; }
    public string EventId { get; private set; }

    public void LoadData(IDataObject data)
    {
      // The stored keys differ from the property names: Id holds CityId, and LastPopularity and
      // LastPopularityUpdateTime hold the passenger value and its update time. ToData writes the
      // same keys, so both must change together.
      if (data.ContainsKey("Id")) {
        CityId = data.GetString("Id");
      }
      if (data.ContainsKey("Level")) {
        Level = data.GetInt("Level").Value;
      }
      if (data.ContainsKey("LastPopularity")) {
        LastPassengers = data.GetFloat("LastPopularity").Value;
      }
      if (data.ContainsKey("LastPopularityUpdateTime")) {
        LastPassengersUpdateTime = data.GetInt("LastPopularityUpdateTime").Value;
      }
      if (data.ContainsKey("UpgradeStartTime")) {
        UpgradeStartTime = data.GetInt("UpgradeStartTime").Value;
      }
      if (data.ContainsKey("UpgradeEndTime")) {
        UpgradeEndTime = data.GetInt("UpgradeEndTime").Value;
      }
      if (data.ContainsKey("UpgradeBonusTime")) {
        UpgradeBonusTime = data.GetInt("UpgradeBonusTime").Value;
      }
      if (data.ContainsKey("Status")) {
        Status = data.GetInt("Status").Value;
      }
      if (data.ContainsKey("EventStartTime")) {
        EventStartTime = data.GetInt("EventStartTime").Value;
      }
      if (data.ContainsKey("EventEndTime")) {
        EventEndTime = data.GetInt("EventEndTime").Value;
      }
      if (data.ContainsKey("EventId")) {
        EventId = data.GetString("EventId");
      }
      // Runs last so that a migration step can overwrite values just read from the data.
      ProcessVersion(data, playerSaveGame.Version);
    }

    // ReSharper disable once CyclomaticComplexity
    private void ProcessVersion(IDataObject data, int saveGameVersion)
    {
      // Steps one version at a time. For example, a version 1 save with a target of 3 runs the
      // case for 1, then the case for 2, which does nothing, and stops at 3. A save already at or
      // past the target runs no step.
      while (saveGameVersion < PlayerSaveGame.targetVersion) {
        switch (saveGameVersion) {
          case 1:
            // The update time is forced to 1 only when both old keys are present, and this
            // replaces any value loaded under LastPopularityUpdateTime.
            if (data.ContainsKey("Demand") && data.ContainsKey("LastDemandUpdateTime")) {
              LastPassengersUpdateTime = 1;
            }
            break;
        }
        ++saveGameVersion;
      }
    }

    public IDataObject ToData()
    {
      var dataObject = new DataObject();
      dataObject.AddString("Id", CityId);
      dataObject.AddInt("Level", Level);
      dataObject.AddFloat("LastPopularity", LastPassengers);
      dataObject.AddInt("LastPopularityUpdateTime", LastPassengersUpdateTime);
      dataObject.AddInt("UpgradeStartTime", UpgradeStartTime);
      dataObject.AddInt("UpgradeEndTime", UpgradeEndTime);
      dataObject.AddInt("UpgradeBonusTime", UpgradeBonusTime);
      dataObject.AddInt("Status", Status);
      dataObject.AddInt("EventStartTime", EventStartTime);
      dataObject.AddInt("EventEndTime", EventEndTime);
      dataObject.AddString("EventId", EventId);
      return dataObject;
    }
  }
}
