namespace A
{
    /// <summary>
    /// The chosen overtime reader, by key.
    /// </summary>
    public class ReaderSelection
    {
        private readonly string key;

        public ReaderSelection(string key)
        {
            this.key = key;
        }

        public override string ToString()
        {
            return key;
        }
    }
}
