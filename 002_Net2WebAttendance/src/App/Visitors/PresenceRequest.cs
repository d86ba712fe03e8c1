using App.Resources;
using Net2WebAttendance.DAOs;

namespace App.Visitors
{
   /// <summary>
   /// Message type pairing a user's presence with their rights, reported under the SettingsType
   /// code.
   /// </summary>
   internal class PresenceRequest : MessageBase
   {
       /// <summary>
       /// The presence of the user
       /// </summary>
       public UserPresence UserPresence { get; }
       
       /// <summary>
       /// The rights of the user
       /// </summary>
       public WebClientUserRights UserRights { get; }
       
       /// <summary>
       /// The presence id received
       /// </summary>
       public int PresenceId { get; }
       
       /// <summary>
       /// The presence name
       /// </summary>
       public string PresenceName { get; }

       /// <param name="presenceName">The presence name</param>
       /// <param name="userPresence">The presence of the user</param>
       /// <param name="userRights">The rights of the user</param>
       /// <param name="presenceId">The presence id</param>
       public PresenceRequest(string presenceName, UserPresence userPresence, WebClientUserRights userRights, int presenceId)
       {
            PresenceName = presenceName;
            UserPresence = userPresence;
            UserRights = userRights;
            PresenceId = presenceId;
       }

       public override string Description()
       {
            return StringTable.Resource587();
       }

       public override int Code()
       {
           // The code comes from MessageBase and identifies this message type to clients.
           return SettingsType;
       }
   }
}
