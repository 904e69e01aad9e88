/*
 * Receiver of callbacks for text from callbackStringa and callbackStriscia, tipoEventoAudio and
 * tipoEventoSpeciale events, errors, refresh and idle notices.
 */
namespace StenotypeInterfaceUtilities
{
    public interface IObvetecStenoInterface
    {
        void callbackStringa(string s);

        void callbackStriscia(string s);

        void callbackEventoAudio(tipoEventoAudio s);

        void callbackEventoSpeciale(tipoEventoSpeciale s);

        void callbackError(string s);

        void callbackRefreshStrings();

        void callbackSerialIdle();
    }
}
