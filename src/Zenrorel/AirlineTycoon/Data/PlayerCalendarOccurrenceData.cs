/*
 * Stores an occurrence count for one calendar id and saves or restores that pair as a data object
 * under the keys CalendarId and Occurences.
 */
using Zendenor;
using Zenject;

namespace Zenrorel.AirlineTycoon.Data
{
  public class PlayerCalendarOccurrenceData : ISaveGame
  {
    public PlayerCalendarOccurrenceData()
    {
      CalendarId = string.Empty;
      Occurences = 0;
    }

    public PlayerCalendarOccurrenceData(string calendarId, int occurences)
    {
      CalendarId = calendarId;
      Occurences = occurences;
    }

    public string CalendarId { get; private set; }
    public int Occurences { get; private set; }

    public void LoadData(IDataObject data)
    {
      // Both properties are set only here or in a constructor; a missing key leaves the current
      // value.
      if (data.ContainsKey("CalendarId")) CalendarId = data.GetString("CalendarId");
      if (data.ContainsKey("Occurences")) Occurences = data.GetInt("Occurences").Value;
    }

    public IDataObject ToData()
    {
      var dataObject = new DataObject();
      dataObject.AddString("CalendarId", CalendarId);
      dataObject.AddInt("Occurences", Occurences);
      return dataObject;
    }
  }
}
