/*
 * Holds a player's calendar state (calendar id, day, last claim time and a list of per-calendar
 * occurrence entries) and saves it as a data object. The occurrence list is stored as a nested
 * list of data objects, and each entry is written and read through PlayerCalendarOccurrenceData's
 * own ToData and LoadData.
 */
using System.Collections.Generic;
using Zendenor;
using Zenject;

namespace Zenrorel.AirlineTycoon.Data
{
  public class PlayerCalendarData : ISaveGame
  {
    /// <summary>
    /// Defaults to calendar id "1" on day 1, with an empty occurrence list that LoadData appends
    /// to.
    /// </summary>
    public PlayerCalendarData()
    {
      CalendarId = "1";
      CalendarDay = 1;
      LastCalendarClaimTime = 0;
      CalendarOccurences = new List<PlayerCalendarOccurrenceData>();
    }

    /// <summary>
    /// Keeps the given list itself, not a copy, so later changes by the caller show here; ToData
    /// reads its Count, so it must not be null.
    /// </summary>
    public PlayerCalendarData(string calendarId, int calendarDay, double lastCalendarClaimTime, IList<PlayerCalendarOccurrenceData> calendarOccurences)
    {
      CalendarId = calendarId;
      CalendarDay = calendarDay;
      LastCalendarClaimTime = lastCalendarClaimTime;
      CalendarOccurences = calendarOccurences;
    }

    public string CalendarId { get; set; }
    public int CalendarDay { get; set; }
    public double LastCalendarClaimTime { get; set; }
    public IList<PlayerCalendarOccurrenceData> CalendarOccurences { get; set; }

    public void LoadData(IDataObject data)
    {
      if (data.ContainsKey("CalendarId"))             CalendarId = data.GetString("CalendarId");
      if (data.ContainsKey("CalendarDay"))            CalendarDay = data.GetInt("CalendarDay").Value;
      if (data.ContainsKey("LastCalendarClaimTime"))  LastCalendarClaimTime = data.GetDouble("LastCalendarClaimTime").Value;
      if (data.ContainsKey("CalendarOccurences"))
      {
        IList<IDataObject> list = data.GetDataObjectList("CalendarOccurences");
        for (int i = 0, imax = list.Count; i < imax; i++)
        {
          var occurrence = new PlayerCalendarOccurrenceData();
          // Loaded entries are appended to the current list, which is not cleared first, so any
          // entries already present stay ahead of them.
          CalendarOccurences.Add(occurrence);
          occurrence.LoadData(list[i]);
        }
      }
    }

    public IDataObject ToData()
    {
      var dataObject = new DataObject();
      dataObject.AddString("CalendarId", CalendarId);
      dataObject.AddInt("CalendarDay", CalendarDay);
      dataObject.AddDouble("LastCalendarClaimTime", LastCalendarClaimTime);
      IList<IDataObject> listitem = new List<IDataObject>();
      for (int i = 0, imax = CalendarOccurences.Count; i < imax; i++)
      {
        listitem.Add(CalendarOccurences[i].ToData());
      }
      dataObject.AddDataObjectList("CalendarOccurences", listitem);
      return dataObject;
    }
  }
}
