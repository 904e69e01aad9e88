/*
 * Holds one record as public string fields named after form controls, plus one flag, with no
 * validation or conversion; even the date value is kept as text. A new instance leaves every
 * string null, while Clear sets them to empty, so a fresh record and a cleared one differ for any
 * null check.
 */
using System;

namespace XInfoNet
{
    public class Wiretap
    {
      
        public string dateTimePickerData;
        public string textBoxProgressivo;
        public string comboBoxEU;
        public string textBoxVersoNumero;
        public string textBoxUtente;
        public string textBoxInterlocutore;
        public string textBoxUtenzaTelefonica;
        public string textBoxInUso;
        public string textBoxRIT;
        public string textBoxRGTRIB;
        public string textBoxRGNR;
        public string textBoxDurataFile;
        public string comboBoxTipo;
        public string IDWireTap;
        public string comboBoxStato;
        public bool bDataChecked;
        public string textBoxNote;

        public Wiretap()
        {

        }

        /// <summary>
        /// Resets every field so that one instance can be reused for the next record.
        /// </summary>
        public void Clear()
        {
          dateTimePickerData = String.Empty;
          textBoxProgressivo = String.Empty;
          comboBoxEU = String.Empty;
          textBoxVersoNumero = String.Empty;
          textBoxUtente = String.Empty;
          textBoxInterlocutore = String.Empty;
          textBoxUtenzaTelefonica = String.Empty;
          textBoxInUso = String.Empty;
          textBoxRIT = String.Empty;
          textBoxRGTRIB = String.Empty;
          textBoxRGNR = String.Empty;
          textBoxDurataFile = String.Empty;
          comboBoxTipo = String.Empty;
          IDWireTap = String.Empty;
          comboBoxStato = String.Empty;
          bDataChecked = false;
          textBoxNote = String.Empty;
        }
    }
}
