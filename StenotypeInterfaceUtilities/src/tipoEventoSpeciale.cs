/*
 * Special events sent through callbackEventoSpeciale by ProcessToken, Emit and HandleCommand.
 */
namespace StenotypeInterfaceUtilities
{
    public enum tipoEventoSpeciale
    {
        GRASSETTO,
        CORSIVO,
        CANCELLA_PAROLA,
        A_CAPO,
        ELIMINA_SPAZIO,
        ELIMINA_CARATTERE,
        SOTTOLINEATO
    }
}
