/*
 * Holds one query row reporting, as a nullable flag, whether an input is pressed.
 */
namespace Net2WebAttendance.DAOs
{
    using System;

    public class QueryGetInputStatus
    {
        //
        // Properties
        //
        public Boolean? IsPressed { get; set; }
    }

}
