/*
 * Orders ClassBattute entries by Bat like comparatoreBattute, except that a longer y.Bat is cut to
 * x.Bat's length first, so x equals any y whose Bat it prefixes.
 */
namespace StenotypeInterfaceUtilities
{
    using System.Collections.Generic;

    public class comparatoreBattuteParziale : IComparer<ClassBattute>
    {
        public int Compare(ClassBattute x, ClassBattute y)
        {
            if (x.Bat == null)
            {
                if (y.Bat == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y.Bat == null)
                {
                    return 1;
                }
                else
                {
                    // The cut is one-sided: x "AB" against y "ABC" returns 0, but with the two
                    // swapped the result is nonzero.
                    if (y.Bat.Length > x.Bat.Length)
                    {
                        return x.Bat.CompareTo(y.Bat.Substring(0, x.Bat.Length));
                    }
                    else
                    {
                        return x.Bat.CompareTo(y.Bat);
                    }
                }
            }
        }
    }
}
