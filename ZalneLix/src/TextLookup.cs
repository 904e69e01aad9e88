// Stand-in for the hidden string table of ZalneLix: the real table is not in the code and stays
// unknown, so each id gives back its own decimal text.
namespace ZalneLix
{
    internal static class TextLookup
    {
        internal static string cv(int id)
        {
            return id.ToString();
        }
    }
}
