// Stand-in for the hidden string table of the viewer: the real table is not in the code and
// stays unknown, so each id gives back its own decimal text.
internal static class ResourceStringResolver
{
    internal static string ResolveString(int id)
    {
        return id.ToString();
    }
}
