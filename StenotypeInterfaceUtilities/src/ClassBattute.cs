/*
 * Plain data record of three strings and a flag; comparers order it by Bat.
 */
namespace StenotypeInterfaceUtilities
{
    public class ClassBattute
    {
        public string Bat;
        public string Com;
        public string Sem;
        public bool bInz;
    }
}
