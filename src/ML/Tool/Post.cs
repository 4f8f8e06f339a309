namespace ML.Tool
{
    public static class Post
    {
        /// <summary>
        /// Same text as the Tools menu item that opens the text tool.
        /// </summary>
        public static string text100 = "Add Text";
    }
}
