// Stand-in for the hidden string table of XInfoNet: the real table is not in the code and stays
// unknown, so each id gives back its own decimal text.
namespace XInfoNet
{
	internal static class Strings
	{
		internal static string Decode(int id)
		{
			return id.ToString();
		}
	}
}
