/*
 * Enum with values MELANI through NO_DEF, numbered 0 to 5 by default.
 */
namespace StenotypeInterfaceUtilities
{
    public enum tipoMacchina
    {
        MELANI,
        MICHELA,
        STENOLECTRIC,
        STENTURA,
        MELANISTENTURAUSB,
        NO_DEF
    }
}
