namespace A
{
    /// <summary>
    /// An id and a name: a visitor, or any other item listed by id.
    /// </summary>
    public class VisitorEntry
    {
        private int id;
        private string name;

        public int A()
        {
            return id;
        }

        public void A(int id)
        {
            this.id = id;
        }

        public string a()
        {
            return name;
        }

        public void A(string name)
        {
            this.name = name;
        }
    }
}
