// Stand-in for the hidden string table of EThreadLib: the real table is not in the code and stays
// unknown, so each id gives back its own decimal text.
namespace EThreadLib
{
    internal static class StringResources
    {
        internal static string cl(int id)
        {
            return id.ToString();
        }
    }
}
