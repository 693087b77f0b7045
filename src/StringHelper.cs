namespace Obsalin.Services.Plus
{
    public static class StringHelper
    {
        /// <summary>The first length characters, or the whole value when it is shorter.</summary>
        public static string Left(string value, int length)
        {
            return value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>The last length characters, or the whole value when it is shorter.</summary>
        public static string Right(string value, int length)
        {
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }
    }
}
