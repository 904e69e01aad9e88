// Stand-in for the hidden string table of ClientClasses: the real table is not in the code and stays
// unknown, so each id gives back its own decimal text.
namespace ClientClasses
{
    internal static class StringTable
    {
        internal static string cs(int id)
        {
            return id.ToString();
        }
    }
}
