/*
 * Maps a calendar record between a backend IDataObject and a CalendarVO. Serialize reads keyed
 * fields into a new VO and Deserialize writes the same keys into a new DataObject, so the key
 * strings in both methods must match.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class CalendarVOSerializer : IDataSerializer<CalendarVO>
   {
      public CalendarVOSerializer(){}
        
      public CalendarVO Serialize( IDataObject data )
      {
         CalendarVO tmpVO = new CalendarVO();
    
         tmpVO.Name = data.GetString("Name");
         tmpVO.Description = data.GetString("Description");
         tmpVO.NextCalendarId = data.GetString("NextCalendarId");
         // A missing Occurrence becomes 0, so a later Deserialize writes an explicit 0 where the
         // source had no key.
         tmpVO.Occurrence = !data.GetInt("Occurrence").HasValue ? 0 : data.GetInt("Occurrence").Value;
         tmpVO.Id = data.GetString("Id");

         return tmpVO;
      }
        
      public IDataObject Deserialize( CalendarVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Name", data.Name);
         tmpDataObject.AddString("Description", data.Description);
         tmpDataObject.AddString("NextCalendarId", data.NextCalendarId);
         tmpDataObject.AddInt("Occurrence", data.Occurrence);
         tmpDataObject.AddString("Id", data.Id);

         return tmpDataObject;
      }
   }
}
