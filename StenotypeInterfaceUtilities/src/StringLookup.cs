// Stand-in for the hidden string table of StenotypeInterfaceUtilities: the real table is not in the
// code and stays unknown, so each id gives back its own decimal text.
namespace StenotypeInterfaceUtilities
{
    internal static class StringLookup
    {
        internal static string bp(int id)
        {
            return id.ToString();
        }
    }
}
