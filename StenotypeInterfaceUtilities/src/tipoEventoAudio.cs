/*
 * HandleCommand raises PLAY, PAUSA, AVANTI and INDIETRO; values run 0 to 5.
 */
namespace StenotypeInterfaceUtilities
{
    public enum tipoEventoAudio
    {
        STOP,
        PLAY,
        PAUSA,
        AVANTI,
        INDIETRO,
        NO_DEF
    }
}
