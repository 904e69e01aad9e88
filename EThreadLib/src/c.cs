// Stand-in for the hidden constant table c: the real values are not in the code and stay unknown.
// Each placeholder has the length GetSenderFromCommand implies (the address starts 6 characters
// after IPSt).
namespace EThreadLib
{
    internal static class c
    {
        internal const string IPSt = "c.IPSt";
        internal const string PorSt = "c.PorSt";
    }
}
