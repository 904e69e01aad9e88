// Stand-in for the hidden string table of CwxNfoTs: the real table is not in the code and stays
// unknown, so each id gives back its own decimal text.
internal static class EmbeddedStringLoader
{
    internal static string LoadString(int id)
    {
        return id.ToString();
    }
}
