/*
 * Orders ClassBattute entries by Bat using string.CompareTo, a culture-sensitive comparison; a
 * null Bat sorts before any non-null one, and two null Bat values compare equal.
 */
namespace StenotypeInterfaceUtilities
{
    using System.Collections.Generic;

    public class comparatoreBattute : IComparer<ClassBattute>
    {
        public int Compare(ClassBattute x, ClassBattute y)
        {
            if (x.Bat == null)
            {
                if (y.Bat == null)
                {
                    return 0;
                }
                return -1;
            }
            else
            {
                if (y.Bat == null)
                {
                    return 1;
                }

                return x.Bat.CompareTo(y.Bat);
            }
        }
    }
}
