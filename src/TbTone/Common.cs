/*
 * Holds one static, writable string that any code in the process can read or replace.
 */
namespace TbTone
{
    public static class Common
    {
        public static string SpaceName = "";
    }
}
