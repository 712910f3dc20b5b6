// Stand-in for the MiniJSON helper: the scripts only import its namespace.
namespace MiniJSON
{
    internal static class Json
    {
    }
}
