namespace A
{
    /// <summary>
    /// An id and a name offered in a list, such as a role; the list shows the name.
    /// </summary>
    public class AccessLevelOption : VisitorEntry
    {
        public override string ToString()
        {
            return a();
        }
    }
}
