using App.Resources;
 
namespace App.Visitors
{
    /// <summary>
    /// Public message type for a building access result, reported under the VisitorType code.
    /// </summary>
    public class BuildingAccessResult : MessageBase
    {
        /// <summary>
        /// Determines whether the result is generic
        /// </summary>
        public bool IsGeneric { get; }
        
        /// <summary>
        /// The name of the building
        /// </summary>
        public string BuildingName { get; }

        /// <param name="isGeneric">Determines whether the result is generic</param>
        /// <param name="buildingName">The name of the building</param>
        public BuildingAccessResult(bool isGeneric, string buildingName = "Generic building")
        {
            IsGeneric = isGeneric;
            BuildingName = buildingName;
        }
        
        public override int Code()
        {
            return VisitorType;
        }

        public override string Description()
        {
            // The description text changes depending on IsGeneric and always includes the building
            // name.
            return string.Format(StringTable.Resource580(), (IsGeneric) ? StringTable.Resource582() : StringTable.Resource581(), BuildingName);
        }
    }
}
