namespace B
{
    public static class ImageFileFilter
    {
        /// <summary>The file dialog filter for the image files that can be loaded.</summary>
        public static string A()
        {
            return "Images|*.png;*.jpg;*.jpeg;*.gif;*.bmp|All files|*.*";
        }
    }
}
