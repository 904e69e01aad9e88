/*
 * Holds the data of one court service record as public string fields plus seven lists of judges,
 * and turns that data into ready-made text through getter properties such as RITO,
 * GIUDICI_PRESENTI and DESCRIZIONE_FINALE. The fields move in three ways. WriteInXml writes them
 * as flat XML elements and ReadFromXml reads them back from the ChryMarkers node of a cwx file.
 * EsportaStringaDati2 turns the object into a BinaryFormatter string, which RecuperaDati reads
 * back through a binder that admits only a few types. SetValue and mergeTwoXINFO copy them field
 * by field. ResetValue sets most fields to empty values; the constructor and every loader run it
 * first, so each load starts from a blank record. ReplaceDatiPraticaIntoCWX rewrites these
 * elements in place inside a cwx file and keeps the node's other children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;

namespace XInfoNet
{
	/// <summary>
	/// The whole object, private fields included, is what EsportaStringaDati2 serializes and
	/// RecuperaDati deserializes. Any field added to the class therefore becomes part of that
	/// binary form, and its type must be one that TipiConsentitiBinder lets through, or loading the
	/// string throws.
	/// </summary>
	[Serializable]
	public class strucXinfoNet
	{
		/// <summary>
		/// The heading fields are not cleared by ResetValue, not copied by SetValue and not carried
		/// in the XML. An instance keeps its initial heading values until the INTESTAZIONE_*
		/// setters change them. RecuperaDati leaves them as they were, because it only copies
		/// through SetValue.
		/// </summary>
		private string m_sSocieta = "EvmeRa";
		private string m_sVia = "Via Esempio, 1";
		private string m_sCitta = string.Empty;

		/// <summary>
		/// The totals are kept as plain strings and are never parsed here. These two are only set
		/// through TOT_CARATTERI_SPAZI_INLUSI and TOT_PAGINE, and ResetValue clears them.
		/// </summary>
		private string sTotCaratteriSpaziInlusi = string.Empty;
		private string sTOT_PAGINE = string.Empty;

		/// <summary>
		/// ReadFromXml fills these from the TECNICALEVENTS and TOT_PAGINE_LAVORATE elements.
		/// WriteInXml does not write them back, so a cwx round trip through the shown writer drops
		/// them.
		/// </summary>
		private string sCaratteriLavorati = string.Empty;
		private string sPagineLavorate = string.Empty;

		/// <summary>
		/// Because this field is not marked NonSerialized, the encoding object is serialized along
		/// with the record; TipiConsentitiBinder accepts it through its System.Text allowance. It
		/// is also the codec between the serialized bytes and the string form used by
		/// EsportaStringaDati2, RecuperaDati and RecuperaDati2.
		/// </summary>
		private Encoding encoder = Encoding.GetEncoding("iso-8859-1");


		/// <summary>
		/// Running ResetValue here gives every string field the getters use an empty value and
		/// creates the seven lists. The getters call Trim, Equals and foreach on these members
		/// without null checks, so a fresh instance can be read at once.
		/// </summary>
		public strucXinfoNet()
		{
			ResetValue();
		}

		/// <summary>
		/// When true, the courtroom operator is left out of AUSILIARI_AULA, AUSILIARI_AULA_2,
		/// DESCRIZIONE_FINALE and DESCRIZIONE_FINALE_FIRMA_DIGITALE. The flag is not in the XML, so
		/// after ReadFromXml it stays false from the reset. SetValue copies it and ResetValue
		/// clears it.
		/// </summary>
		public bool m_ExPost = false;

		#region "PROPRIETA' DECRITTORE + UDIENZA + VERBALE"
		/// <summary>
		/// These fields are public and assigned directly by ReadFromXml, SetValue and
		/// mergeTwoXINFO. ResetValue sets them to empty strings. Setting one of them to null from
		/// outside makes the getters that call Trim or Equals on it, and WriteInXml's ToString
		/// calls, throw NullReferenceException.
		/// </summary>
		public string m_sTipoServizio;
		public string m_sDataConsegna;
		public string m_sDataProcesso;
		public string m_sDataOraInizioUdienza;
		public string m_sDataOraFineUdienza;
		public string m_sDataOraPrevistaConsegnaUdienza;
		public string m_sStatoDelServizio;
		public string m_sOperatoreAula;
		public string m_sTrascrittore;
		public string m_sUffGiudiziario;
		public string m_sRito;
		public string m_sTkUdienza;
		public string m_sTkVerbale;
		public string m_sRGNR;
		public string m_sAula;
		public string m_sEnte;
		public string m_sSezione;
		public string m_sSezDistaccata;
		public string m_sImpPrincipale;
		public string m_sOrain;
		public string m_sOraFine;
		public string m_sPersona_Interrogata;
		public string m_sInterrogatorio;
		public string m_sEsito;
		public string m_sDataRinvio;
		public string m_sPM;
		/// <summary>
		/// Tells whether m_sGiudice is the presiding judge or an ordinary judge. PRESIDENTE,
		/// GIUDICI_PRESENTI and GIUDICI_PRESENTI_2 read it, and WriteInXml uses it to choose
		/// between the GIUDICE_PRESIDENTE and GIUDICE elements. ReadFromXml rebuilds it from which
		/// of those two elements holds the name.
		/// </summary>
		public bool isPresidente = false;
		public string m_sGiudice;
		public string m_sPG;
		public string m_sCancelliere;
		/// <summary>
		/// ResetValue clears these lists in place instead of replacing them, so a reference
		/// obtained before a reset sees the cleared list. GIUDICI_PRESENTI, GIUDICI_PRESENTI_2,
		/// WriteInXml, SetValue and mergeTwoXINFO all handle them in the same fixed order of seven.
		/// </summary>
		public List<string> m_vStrGiudiceALatere;
		public List<string> m_vStrGiudicePopolare;
		public List<string> m_vStrGiudiceRelatore;
		public List<string> m_vStrConsigliere;
		public List<string> m_vStrCompPriv;
		public List<string> m_vStrGiudiceOnorario;
		public List<string> m_vStrGiudiceMilitare;

		public string TIPO_SERVIZIO
		{
			get { return this.m_sTipoServizio; }
		}

		public string VERBALE_REDATTO_DA
		{
            get 
            {
				var res = string.Empty;
				// The service type is trimmed and compared without regard to case. For example, "
				// decrittore " gives "il Decrittore". Any other value, the empty string included,
				// leaves the result empty.
				if (this.m_sTipoServizio.Trim().ToUpper().Equals("DECRITTORE", StringComparison.InvariantCultureIgnoreCase))
				{
					res = "il Decrittore";
				}
				else if (this.m_sTipoServizio.Trim().ToUpper().Equals("TRASCRITTORE", StringComparison.InvariantCultureIgnoreCase))
				{
					res = "il Trascrittore";
				}
				
				return res; 
			}
		}


		public string DATA_CONSEGNA
		{
			get { return this.m_sDataConsegna; }
		}

		public string UDIENZA_DEL
		{
			get { return this.m_sDataProcesso; }
		}


		public string DATAORAINIZIOUDIENZA
		{
			get { return this.m_sDataOraInizioUdienza; }
		}

		public string DATAORAFINEUDIENZA
		{
			get { return this.m_sDataOraFineUdienza; }
		}

		public string DATAORAPREVISTACONSEGNAUDIENZA
		{
			get { return this.m_sDataOraPrevistaConsegnaUdienza; }
		}


		public string STATO_SERVIZIO
		{
			get { return this.m_sStatoDelServizio; }
		}

		public string AUSILIARI_AULA
		{
			get 
			{
				var res = string.Empty;
				// The emptiness test is exact, so a name made only of spaces still counts as
				// present. For example, a cancelliere "A", an operator "B" and m_ExPost false give
				// "A, Cancelliere" and "B, Operatore d'aula", each followed by a newline. With
				// m_ExPost true only the first line remains.
				if (!this.m_sCancelliere.Equals(string.Empty))
				{
                    res = this.m_sCancelliere + ", Cancelliere" + System.Environment.NewLine;
				}
				if (!this.m_sOperatoreAula.Equals(string.Empty) && !m_ExPost)
				{
                    // assegnazione automatica della stringa dell'operatore d'aula alla fine degli ausiliari di sudienza
                    res = res + this.m_sOperatoreAula + ", Operatore d'aula" + System.Environment.NewLine;
				}

				return res; 
			}
		}

        public string AUSILIARI_AULA_2
        {
            get
            {
                var res = string.Empty;
                // Uses the same choice of names as AUSILIARI_AULA, but puts a title before each
                // name, upper-cases the name and ends each entry with "<w:br/>" instead of a
                // newline. That tag is a WordprocessingML line break, so it only shows as a break
                // when the text is placed inside Word XML.
                if (!this.m_sCancelliere.Equals(string.Empty))
                {
                    res = "IL CANCELLIERE " + this.m_sCancelliere.ToUpper() + "<w:br/>";
                }
                if (!this.m_sOperatoreAula.Equals(string.Empty) && !m_ExPost)
                {
                    // assegnazione automatica della stringa dell'operatore d'aula alla fine degli ausiliari di sudienza
                    res = res + "L'OPERATORE D'AULA " + this.m_sOperatoreAula.ToUpper() + "<w:br/>";
                }

                return res;
            }
        }

		public string TRASCRITTORE
		{
			get { return this.m_sTrascrittore; }
		}

		public string TRIBUNALE
		{
			get { return this.m_sUffGiudiziario; }
		}

		public string RITO
		{
			get
			{
				string sVal = string.Empty;

				// Reading this property overwrites m_sRito with the current ENTE, so after any
				// read m_sRito equals m_sEnte; mergeTwoXINFO and SetValue then carry that value.
				// The checks run in order and a later match replaces an earlier one. For example,
				// "TRIB.AMM.PROVINCIALE" first matches "TRIB" and gives "penale", then matches its
				// own check and ends as "amministrativo". "GIP ..." at a tribunal gives "GIP". A
				// body that matches none of the checks gives an empty string. A null m_sEnte
				// throws here.
				this.m_sRito = this.m_sEnte;
				if (this.m_sRito.ToUpper().Contains("TRIBUNALE") || this.m_sRito.ToUpper().Contains("CORTE") || this.m_sRito.ToUpper().Contains("TRIB"))
				{
					sVal = "penale";
				}
				if (this.m_sRito.ToUpper().Contains("GIP"))
				{
					sVal = "GIP";
				}
				if (this.m_sRito.ToUpper().Contains("TRIB.AMM.PROVINCIALE"))
				{
					sVal = "amministrativo";
				}
				if (this.m_sRito.ToUpper().Contains("T.CIVILE"))
				{
					sVal = "civile";
				}
				if (this.m_sRito.ToUpper().Contains("T.LAVORO"))
				{
					sVal = "del lavoro";
				}
				if (this.m_sRito.ToUpper().Contains("UFFICIO PROCURE PRESSO"))
				{
					sVal = "Ufficio Procure presso il";
				}
				if (this.m_sRito.ToUpper().Contains("RITO_NON_LEGGIBILE"))
				{
					sVal = "RITO_NON_LEGGIBILE";
				}
				if (this.m_sRito.ToUpper().Contains("TRIB.SORVEGLIANZA DI TORINO-SEZ.SPEC"))
				{
					sVal = "penale";
				}
				return sVal;
			}
		}


		/// <summary>
		/// Another name for RITO, with the same side effect on m_sRito.
		/// </summary>
		public string RITI
		{
			get
			{
				return this.RITO;
			}
		}

        public string TKUDIENZA
		{
			get { return this.m_sTkUdienza; }
		}

		public string TKVERBALE
		{
			get { return this.m_sTkVerbale; }
		}

		public string m_sNRG { get; set; }

		public string NRG
		{
			get
			{
                var sNRG = string.Empty;
                
                // A null, empty or blank number gives an empty result, so the Split below always
                // works on text.
                if (string.IsNullOrWhiteSpace(this.m_sNRG))
                {
                    return string.Empty;
                }
			    // Only the part before the first underscore is kept. For example, "1234_2" gives
			    // "1234", a value without '_' is returned whole, and "_5" splits into "" and "5",
			    // so the result is empty.
			    var r = this.m_sNRG.Split('_');
			    if (r.Length > 1)
			    {
			        sNRG = r[0];
			    }
			    else
			    {
			        sNRG = this.m_sNRG;
			    }

			    return sNRG;
			}
		}

		public string RGNR
		{
			get { return this.m_sRGNR; }
		}

		public string AULA
		{
			get { return this.m_sAula; }
		}

		public string ENTE
		{
			get { return this.m_sEnte; }
		}

		public string SEZIONE
		{
			get { return this.m_sSezione; }
		}

		public string SEZ_DISTACCATA
		{
			get { return this.m_sSezDistaccata; }
		}

		public string A_CARICO_DI
		{
			get { return this.m_sImpPrincipale; }
            // Both setters trim the value and store it in m_sImpPrincipale, so IMPUTATO and
            // A_CARICO_DI are one value. A null value throws on Trim.
            set { this.m_sImpPrincipale = value.Trim(); }
		}

        public string IMPUTATO
        {
            get { return this.A_CARICO_DI; }
            set { this.m_sImpPrincipale = value.Trim(); }
        }

		public string ORAIN
		{
			get { return this.m_sOrain; }
		}

		public string ORAFINE
		{
			get { return this.m_sOraFine; }
		}

		public string PERSONA_INTERROGATA
		{ 
			get { return this.m_sPersona_Interrogata; }
		}

		public string INTERROGATORIO
		{
			get { return this.m_sInterrogatorio; }
		}

		public string ESITO
		{
			get 
			{
				// The outcome is trimmed and compared without regard to case. If m_sDataRinvio is
				// empty, the adjournment text ends right after "Rinviata a ".
				string esito = string.Empty;
				
				// The adjournment outcome of FormXInfoNet (RINVIO, the only one stored with a date) is
				// shown as an adjournment to the stored date, and any other outcome is returned as
				// it is.
				if (this.m_sEsito.Trim().Equals(Strings.Decode(2020533263), StringComparison.InvariantCultureIgnoreCase))
				{
					esito = "Rinviata a " + this.m_sDataRinvio;
				}
				else
				{
					esito = this.m_sEsito;
				}
				
				return esito; 
			}
		}

		public string DATA_RINVIO
		{
			get { return this.m_sDataRinvio; }
		}

		public string PUBBLICO_MINISTERO
		{
			get 
			{
				string presenti = string.Empty;

				// The PM takes precedence: when it is present the PG is not shown at all. The PM
				// test only trims, while the PG test first removes bracketed spans. So a PG such
				// as "[x]" counts as absent here and the result is empty. Each name has its
				// brackets removed and ends with a newline.
				if (!this.m_sPM.Trim().Equals(string.Empty))
				{
					presenti = strucXinfoNet.TogliQuadre(this.m_sPM) + " (P.M.)" + System.Environment.NewLine;
				}
				else if (!strucXinfoNet.TogliQuadre(this.m_sPG).Trim().Equals(string.Empty))
				{
					presenti = strucXinfoNet.TogliQuadre(this.m_sPG) + " (P.G.)" + System.Environment.NewLine;
				}
				else
				{
					presenti = string.Empty;
				}

				return presenti;
			}
		}

		public string PUBBLICO_MINISTERO_2
		{
			get
			{
				string presenti = string.Empty;

				// Unlike PUBBLICO_MINISTERO, the PG test here only trims. A PG made only of
				// bracketed text therefore still gives "IL P.G. " followed by an empty,
				// upper-cased name line. The title and the name are on separate lines.
				if (!this.m_sPM.Trim().Equals(string.Empty))
				{
					presenti = "IL P.M. "+ System.Environment.NewLine + strucXinfoNet.TogliQuadre(this.m_sPM).ToUpper() + System.Environment.NewLine;
				}
				else if (!this.m_sPG.Trim().Equals(string.Empty))
				{
					presenti = "IL P.G. "+ System.Environment.NewLine + strucXinfoNet.TogliQuadre(this.m_sPG).ToUpper() + System.Environment.NewLine;
				}
				else
				{
					presenti = string.Empty;
				}

				return presenti;
			}
		}

		public string PRESIDENTE
		{
			get 
			{
				
				// Gives a name only when the judge is flagged as presiding; otherwise the result
				// is empty, even though m_sGiudice may hold an ordinary judge.
				if(!this.isPresidente)
				{
					
					return string.Empty;
				}
				

				return strucXinfoNet.TogliQuadre(this.m_sGiudice); 
			}
		}


		public string GIUDICE
		{
			// Returns the judge whatever the presiding flag is, with bracketed spans removed by
			// TogliQuadre.
			get { return strucXinfoNet.TogliQuadre(this.m_sGiudice); }
		}

		public string PROCURATORE_GENERALE
		{
			get { return this.m_sPG; }
		}

		public string CANCELLIERE
		{
			get { return this.m_sCancelliere; }
		}

		public string GIUDICI_PRESENTI
		{ 
			get 
			{
				string giudici = string.Empty;
				// The main judge line is always written, even when m_sGiudice is empty, so the
				// result then starts with " (Giudice)" or " (Presidente)". The role in brackets
				// follows isPresidente.
				if(!this.isPresidente)
				{
					giudici = strucXinfoNet.TogliQuadre(this.m_sGiudice) + " (Giudice)" + System.Environment.NewLine;
				}
				else
				{
					giudici = strucXinfoNet.TogliQuadre(this.m_sGiudice) + " (Presidente)" + System.Environment.NewLine;
				}


				// The lists follow in a fixed order: a latere, relatore, popolare, consigliere,
				// componente privato, onorario, militare. Each name gets its brackets removed, its
				// role label and a newline. Empty lists add nothing. A null list throws;
				// ResetValue prevents that.
				foreach (String g in this.m_vStrGiudiceALatere)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Giudice a latere)" + System.Environment.NewLine;
				}

				foreach (String g in this.m_vStrGiudiceRelatore)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Giudice relatore)" + System.Environment.NewLine;
				}

				foreach (String g in this.m_vStrGiudicePopolare)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Giudice popolare)" + System.Environment.NewLine;
				}

				foreach (String g in this.m_vStrConsigliere)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Consigliere)" + System.Environment.NewLine;
				}

				foreach (String g in this.m_vStrCompPriv)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Componente privato)" + System.Environment.NewLine;
				}

				foreach (String g in this.m_vStrGiudiceOnorario)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Giudice onorario)" + System.Environment.NewLine;
				}

				foreach (String g in this.m_vStrGiudiceMilitare)
				{
					giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()) + " (Giudice militare)" + System.Environment.NewLine;
				}

				return giudici;
			}
		}


        public string GIUDICI_PRESENTI_2
        {
            get
            {
                var giudici = string.Empty;
                // The presiding or ordinary judge always comes first, upper-cased, with the title
                // chosen by isPresidente.
                if (!this.isPresidente)
                {
                    giudici = "IL GIUDICE " + strucXinfoNet.TogliQuadre(this.m_sGiudice).ToUpper() + "<w:br/>";
                }
                else
                {
                    giudici = "IL PRESIDENTE " + strucXinfoNet.TogliQuadre(this.m_sGiudice).ToUpper() + "<w:br/>";
                }

                // A title is written once, before the first name of a non-empty list only. For
                // example, a latere judges "a" and "b" give "IL GIUDICE A LATERE
                // A<w:br/>B<w:br/>". Unlike GIUDICI_PRESENTI, a null list is skipped here instead
                // of throwing.
                if (m_vStrGiudiceALatere != null && m_vStrGiudiceALatere.Count > 0)
                {
                    giudici += "IL GIUDICE A LATERE ";
                    foreach (String g in this.m_vStrGiudiceALatere)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                if (m_vStrGiudiceRelatore != null && m_vStrGiudiceRelatore.Count > 0)
                {
                    giudici += "IL GIUDICE RELATORE ";
                    foreach (String g in this.m_vStrGiudiceRelatore)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                if (m_vStrGiudicePopolare != null && m_vStrGiudicePopolare.Count > 0)
                {
                    giudici += "IL GIUDICE POPOLARE ";
                    foreach (String g in this.m_vStrGiudicePopolare)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                if (m_vStrConsigliere != null && m_vStrConsigliere.Count > 0)
                {
                    giudici += "IL CONSIGLIERE ";
                    foreach (String g in this.m_vStrConsigliere)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                if (m_vStrCompPriv != null && m_vStrCompPriv.Count > 0)
                {
                    giudici += "IL COMPONENTE PRIVATO ";
                    foreach (String g in this.m_vStrCompPriv)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                if (m_vStrGiudiceOnorario != null && m_vStrGiudiceOnorario.Count > 0)
                {
                    giudici += "IL GIUDICE ONORARIO ";
                    foreach (String g in this.m_vStrGiudiceOnorario)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                if (m_vStrGiudiceMilitare != null && m_vStrGiudiceMilitare.Count > 0)
                {
                    giudici += "IL GIUDICE MILITARE ";
                    foreach (String g in this.m_vStrGiudiceMilitare)
                    {
                        giudici = giudici + strucXinfoNet.TogliQuadre(g.ToString()).ToUpper() + "<w:br/>";
                    }
                }

                return giudici;
            }
        }

		#endregion

		#region "PROPRIETA' PERIZIA"
		/// <summary>
		/// The four m_sPeriziaData_* fields are not set by ResetValue, so they stay null until
		/// assigned and their DATA_* getters return null. None of the perizia fields is written by
		/// WriteInXml. Of them, SetValue copies only m_sNotaPerizia.
		/// </summary>
		public string m_sPeriziaData_INCARICO;
		public string m_sPeriziaData_DI_CONSEGNA;
		public string m_sPeriziaData_INIZIO;
		public string m_sPeriziaData_SCADENZA;
		public string m_sPeriziaGIUDICE_PRESIDENTE;
		public string m_sPeriziaUTENZA_TELEFONICA;
		public string m_sPeriziaIN_USO;
		public string m_sPeriziaAMBIENTALE;
		public string m_sPeriziaRIT;
		public string m_sPeriziaRG_TRIB;
		public string m_sPeriziaPROGRESSIVO;
		public string m_sPeriziaPROGRESSIVOUTENZA;
		public string m_sPeriziaDURATA_FILE;
		public string m_sPeriziaTEL_SMS;
		public string m_sPeriziaVERSO;
		public string m_sPeriziaTELEFONATA;
		public string m_sPeriziaTIPO;
		public string m_sPeriziaDATA;
		public string m_sPeriziaORA;
		public string m_sPeriziaUTENTE_DES;
		public string m_sPeriziaINTERLOCUTORE_DES;
		public string m_sPeriziaUTENTE;
		public string m_sPeriziaINTERLOCUTORE;
		public string m_sPeriziaDESCRIZIONE_TIPO;

		/// <summary>
		/// Every perizia setter below trims its value. Assigning null throws NullReferenceException
		/// before the field changes.
		/// </summary>
		public string DATA_INCARICO
		{
			get { return this.m_sPeriziaData_INCARICO; }
            set { this.m_sPeriziaData_INCARICO = value.Trim(); }
		}

		public string DATA_DI_CONSEGNA
		{
			get { return this.m_sPeriziaData_DI_CONSEGNA; }
            set { this.m_sPeriziaData_DI_CONSEGNA = value.Trim(); }
		}

		public string DATA_INIZIO
		{
			get { return this.m_sPeriziaData_INIZIO; }
            set { this.m_sPeriziaData_INIZIO = value.Trim(); }
		}

		public string DATA_SCADENZA
		{
			get { return this.m_sPeriziaData_SCADENZA; }
            set { this.m_sPeriziaData_SCADENZA = value.Trim(); }
		}


		public string GIUDICE_PRESIDENTE
		{
			get { return this.m_sPeriziaGIUDICE_PRESIDENTE; }
            set { this.m_sPeriziaGIUDICE_PRESIDENTE = value.Trim(); }
		}

		public string UTENZA_TELEFONICA
		{
			get { return this.m_sPeriziaUTENZA_TELEFONICA; }
            set { this.m_sPeriziaUTENZA_TELEFONICA = value.Trim(); }
		}

		public string IN_USO
		{
			get { return this.m_sPeriziaIN_USO; }
            set { this.m_sPeriziaIN_USO = value.Trim(); }
		}

		public string AMBIENTALE
		{
			get { return this.m_sPeriziaAMBIENTALE; }
            set { this.m_sPeriziaAMBIENTALE = value.Trim(); }
		}

		public string RIT
		{
			get { return this.m_sPeriziaRIT; }
            set { this.m_sPeriziaRIT = value.Trim(); }
		}

		public string RG_TRIB
		{
			get { return this.m_sPeriziaRG_TRIB; }
            set { this.m_sPeriziaRG_TRIB = value.Trim(); }
		}

		public string PROGRESSIVO
		{
			get { return this.m_sPeriziaPROGRESSIVO; }
            set { this.m_sPeriziaPROGRESSIVO = value.Trim(); }
		}

		public string PROGRESSIVO_UTENZA
		{
			get { return this.m_sPeriziaPROGRESSIVOUTENZA; }
            set { this.m_sPeriziaPROGRESSIVOUTENZA = value.Trim(); }
		}

		public string DURATA_FILE
		{
			get { return this.m_sPeriziaDURATA_FILE; }
            set { this.m_sPeriziaDURATA_FILE = value.Trim(); }
		}

		public string TEL_SMS
		{
			get { return this.m_sPeriziaTEL_SMS; }
            set { this.m_sPeriziaTEL_SMS = value.Trim(); }
		}

		public string VERSO
		{
			get { return this.m_sPeriziaVERSO; }
            set { this.m_sPeriziaVERSO = value.Trim(); }
		}

		public string TELEFONATA
		{
			get { return this.m_sPeriziaTELEFONATA; }
            set { this.m_sPeriziaTELEFONATA = value.Trim(); }
		}

		public string TIPO
		{
			get { return this.m_sPeriziaTIPO; }
            set { this.m_sPeriziaTIPO = value.Trim(); }
		}

		public string DATA
		{
			get { return this.m_sPeriziaDATA; }
            set { this.m_sPeriziaDATA = value.Trim(); }
		}

		public string ORA
		{
			get { return this.m_sPeriziaORA; }
            set { this.m_sPeriziaORA = value.Trim(); }
		}

		public string UTENTE_DES
		{
			get { return this.m_sPeriziaUTENTE_DES; }
            set { this.m_sPeriziaUTENTE_DES = value.Trim(); }
		}

		public string INTERLOCUTORE_DES
		{
			get { return this.m_sPeriziaINTERLOCUTORE_DES; }
            set { this.m_sPeriziaINTERLOCUTORE_DES = value.Trim(); }
		}

		public string UTENTE
		{
			get { return this.m_sPeriziaUTENTE; }
            set { this.m_sPeriziaUTENTE = value.Trim(); }
		}

		public string INTERLOCUTORE
		{
			get { return this.m_sPeriziaINTERLOCUTORE; }
            set { this.m_sPeriziaINTERLOCUTORE = value.Trim(); }
		}

		public string DESCRIZIONE_TIPO
		{
			get { return this.m_sPeriziaDESCRIZIONE_TIPO; }
            set { this.m_sPeriziaDESCRIZIONE_TIPO = value.Trim(); }
		}

		public string m_sNotaPerizia;

		public string NOTAPERIZIA
		{
			get { return this.m_sNotaPerizia; }
            set { this.m_sNotaPerizia = value.Trim(); }
		}

		/// <summary>
		/// ReadFromXml fills m_sNote from the NOTE element and also copies it into the Wiretap
		/// passed to it. m_sIDNote does not come from the XML; SetValue and mergeTwoXINFO copy only
		/// m_sNote among these, and SetValue also copies m_sIDNote.
		/// </summary>
		public string m_sNote;
		public string m_sIDNote;
		public string NOTE
		{
			get { return this.m_sNote; }
		}

		public string IDNOTE
		{
			get { return this.m_sIDNote; }
		}
		#endregion

		#region "PROPRIETA'STRING - data - bool DEL SERVIZIO UDIENZA"
		public String m_PDF_VERBALE;
		/// <summary>
		/// DateTime.MinValue marks a date that has not been set; ResetValue puts these three back
		/// to it. SetValue copies all of them, but none is part of the XML.
		/// </summary>
		public DateTime m_DATA_PREVISTA_CONSEGNA = DateTime.MinValue;
		public DateTime m_DATA_CONSEGNA_CARTACEO = DateTime.MinValue;
		public DateTime m_DATA_CARICAMENTO_PORTALE_CARTACEO = DateTime.MinValue;
		public Boolean m_CK_ATT_PRESENZA = false;
		public String m_PDF_ATT_PRESENZA;
		public String m_PDF_ATT_CONSEGNA;

		public string PDF_VERBALE
		{
			get { return this.m_PDF_VERBALE; }
            set { this.m_PDF_VERBALE = value.Trim(); }
		}

		public DateTime DATA_PREVISTA_CONSEGNA
		{
			get { return this.m_DATA_PREVISTA_CONSEGNA; }
			set { this.m_DATA_PREVISTA_CONSEGNA = value; }
		}

		public DateTime DATA_CONSEGNA_CARTACEO
		{
			get { return this.m_DATA_CONSEGNA_CARTACEO; }
			set { this.m_DATA_CONSEGNA_CARTACEO = value; }
		}

		public DateTime DATA_CARICAMENTO_PORTALE_CARTACEO
		{
			get { return this.m_DATA_CARICAMENTO_PORTALE_CARTACEO; }
			set { this.m_DATA_CARICAMENTO_PORTALE_CARTACEO = value; }
		}

		public Boolean CK_ATT_PRESENZA
		{
			get { return this.m_CK_ATT_PRESENZA; }
			set { this.m_CK_ATT_PRESENZA = value; }
		}

		public string PDF_ATT_PRESENZA
		{
			get { return this.m_PDF_ATT_PRESENZA; }
            set { this.m_PDF_ATT_PRESENZA = value.Trim(); }
		}

		public string PDF_ATT_CONSEGNA
		{
			get { return this.m_PDF_ATT_CONSEGNA; }
            set { this.m_PDF_ATT_CONSEGNA = value.Trim(); }
		}

		public string INTESTAZIONE_SOCIETA
		{
			// This value is used as the company name in DESCRIZIONE_FINALE. ResetValue does not
			// touch it.
			get { return this.m_sSocieta; }
			set { this.m_sSocieta = value; }
		}

		public string INTESTAZIONE_VIA
		{
			get { return this.m_sVia; }
			set { this.m_sVia = value; }
		}

		public string INTESTAZIONE_CITTA
		{
			get { return this.m_sCitta; }
			set { this.m_sCitta = value; }
		}
		#endregion

		#region PROPRIETA' PARTICOLARI
		
		public string DESCRIZIONE_FINALE
		{
			get
			{
				var sDescrizioneFinale = string.Empty;

				// The type is upper-cased after trimming, so the match ignores case, as in
				// VERBALE_REDATTO_DA. Any other type gives a fixed message instead of an empty
				// string.
				if (this.m_sTipoServizio.Trim().ToUpper().Equals("DECRITTORE"))
				{
					var sOperatoreTrascrittore = string.Empty;
					// For the decrittore case, the person named last is the transcriber when one
					// is set, otherwise the courtroom operator. With an empty transcriber and
					// m_ExPost false, the operator's name therefore appears twice: once after
					// "operatore d'aula" and again before the final period.
					if (String.IsNullOrEmpty(this.m_sTrascrittore))
					{
						sOperatoreTrascrittore = this.m_sOperatoreAula;
					}
					else
					{
						sOperatoreTrascrittore = this.m_sTrascrittore;
					}

					sDescrizioneFinale = "Consegnato da " + this.m_sSocieta + "; ";
					if (!this.m_ExPost)
					{
						sDescrizioneFinale = sDescrizioneFinale + "operatore d'aula " + this.m_sOperatoreAula + "; ";
					}

                    sDescrizioneFinale = sDescrizioneFinale + sOperatoreTrascrittore + ".";
				}
				else if (this.m_sTipoServizio.Trim().ToUpper().Equals("TRASCRITTORE"))
				{
					// For example, with transcriber "T", operator "O" and m_ExPost false, the
					// result is "Consegnato da <company>; operatore d'aula O;
					// trascrittore-redattore (ricognitivo - analitico) T; firma digitale T.".
					sDescrizioneFinale = "Consegnato da " + this.m_sSocieta + "; ";
					if (!this.m_ExPost)
					{
						sDescrizioneFinale = sDescrizioneFinale + "operatore d'aula " + this.m_sOperatoreAula + "; ";
					}

					sDescrizioneFinale = sDescrizioneFinale + "trascrittore-redattore (ricognitivo - analitico) " + this.m_sTrascrittore + "; firma digitale " + this.m_sTrascrittore + ".";

				}
				else
				{
					sDescrizioneFinale = "Tipo di servizio per ora non conosciuto.";
				}


				return sDescrizioneFinale;
			}
		}

        public string DESCRIZIONE_FINALE_FIRMA_DIGITALE
        {
            get
            {
                var sDescrizioneFinale = string.Empty;

                // For a decrittore with m_ExPost true, only "firma digitale " remains, with a
                // trailing space. In the transcriber case the result also ends with "firma
                // digitale " and no name after it.
                if (this.m_sTipoServizio.Trim().ToUpper().Equals("DECRITTORE"))
                {
                    sDescrizioneFinale = "firma digitale ";
                    if (!this.m_ExPost)
                    {
                        sDescrizioneFinale = sDescrizioneFinale + "operatore d'aula " + this.m_sOperatoreAula + "; ";
                    }
                }
                else if (this.m_sTipoServizio.Trim().ToUpper().Equals("TRASCRITTORE"))
                {
                    sDescrizioneFinale = "firma digitale ";
                    if (!this.m_ExPost)
                    {
                        sDescrizioneFinale = sDescrizioneFinale + "operatore d'aula " + this.m_sOperatoreAula + "; ";
                    }

                    sDescrizioneFinale = sDescrizioneFinale + "trascrittore-redattore (ricognitivo - analitico) " + this.m_sTrascrittore + "; firma digitale ";

                }
                else
                {
                    sDescrizioneFinale = "Tipo di servizio per ora non conosciuto.";
                }

                return sDescrizioneFinale;
            }
        }
		

		/// <summary>
		/// These properties store and return the strings unchanged, with no format check.
		/// </summary>
		public string TOT_CARATTERI_SPAZI_INLUSI
		{
			get { return this.sTotCaratteriSpaziInlusi; }
			set { this.sTotCaratteriSpaziInlusi = value; }
		}

		public string TOT_PAGINE
		{
			get { return this.sTOT_PAGINE; }
			set { this.sTOT_PAGINE = value; }
		}

		public string TOT_CARATTERI_LAVORATI
		{
			get { return this.sCaratteriLavorati; }
			set { this.sCaratteriLavorati = value; }
		}

		public string TOT_PAGINE_LAVORATE
		{
			get { return this.sPagineLavorate; }
			set { this.sPagineLavorate = value; }
		}
		#endregion

		#region PROPRIETA' CAPO E CAPO ART
		/// <summary>
		/// The article and charge fields are not set by ResetValue, SetValue or the XML methods, so
		/// they stay null until their setters are used. Each setter trims its value and throws on
		/// null.
		/// </summary>
		public string m_sDescrizioneArticolo;
		public string m_sArticolo;
		public string m_sDescrizioneCapo;
		public string m_sNotaCapo;

		public string DESCRIZIONE_ART
		{
			get { return this.m_sDescrizioneArticolo; }
            set { this.m_sDescrizioneArticolo = value.Trim(); }
		}

		public string ARTICOLO
		{
			get { return this.m_sArticolo; }
            set { this.m_sArticolo = value.Trim(); }
		}

		public string DESCRIZIONE_CAPO
		{
			get { return this.m_sDescrizioneCapo; }
            set { this.m_sDescrizioneCapo = value.Trim(); }
		}

		public string NOTA_CAPO
		{
			get { return this.m_sNotaCapo; }
            set { this.m_sNotaCapo = value.Trim(); }
		}
		
		#endregion

		#region metodi

		/// <summary>
		/// The constructor, ReadFromXml and RecuperaDati call this before filling the record.
		/// Fields not assigned here, such as the heading fields, the perizia dates and the article
		/// and charge fields, keep their values.
		/// </summary>
		public void ResetValue()
		{
			this.m_ExPost = false;

			this.sTotCaratteriSpaziInlusi = string.Empty;
			this.sTOT_PAGINE = string.Empty;

			this.sCaratteriLavorati = string.Empty;
			this.sPagineLavorate = string.Empty;

			#region "ARRAYLIST XINFO"
			// An existing list is cleared rather than replaced, so outside references stay valid.
			// A list that has become null is recreated, which the getters and SetValue need.
			if (this.m_vStrGiudiceALatere != null)
			{
				this.m_vStrGiudiceALatere.Clear();
			}
			else
			{
				this.m_vStrGiudiceALatere = new List<string>();
			}

			if (this.m_vStrGiudicePopolare != null)
			{
				this.m_vStrGiudicePopolare.Clear();
			}
			else
			{
				this.m_vStrGiudicePopolare = new List<string>();
			}

			if (this.m_vStrGiudiceRelatore != null)
			{
				this.m_vStrGiudiceRelatore.Clear();
			}
			else
			{
				this.m_vStrGiudiceRelatore = new List<string>();
			}

			if (this.m_vStrConsigliere != null)
			{
				this.m_vStrConsigliere.Clear();
			}
			else
			{
				this.m_vStrConsigliere = new List<string>();
			}

			if (this.m_vStrCompPriv != null)
			{
				this.m_vStrCompPriv.Clear();
			}
			else
			{
				this.m_vStrCompPriv = new List<string>();
			}

			if (this.m_vStrGiudiceOnorario != null)
			{
				this.m_vStrGiudiceOnorario.Clear();
			}
			else
			{
				this.m_vStrGiudiceOnorario = new List<string>();
			}

			if (this.m_vStrGiudiceMilitare != null)
			{
				this.m_vStrGiudiceMilitare.Clear();
			}
			else
			{
				this.m_vStrGiudiceMilitare = new List<string>();
			}
			#endregion

			// These fields go back to empty strings and not to null, because the getters and
			// WriteInXml call methods on them directly.
			this.m_sTipoServizio = string.Empty;
			this.m_sDataConsegna = string.Empty;
			this.m_sDataProcesso = string.Empty;
			this.m_sStatoDelServizio = string.Empty;
			this.m_sOperatoreAula = string.Empty;
			this.m_sTrascrittore = string.Empty;

			this.m_sDataOraInizioUdienza = string.Empty;
			this.m_sDataOraFineUdienza = string.Empty;
			this.m_sDataOraPrevistaConsegnaUdienza = string.Empty;	

			this.m_PDF_VERBALE = string.Empty;
			this.m_DATA_PREVISTA_CONSEGNA = DateTime.MinValue;
			this.m_CK_ATT_PRESENZA = false;
			this.m_PDF_ATT_PRESENZA = string.Empty;
			this.m_PDF_ATT_CONSEGNA = string.Empty;
			this.m_DATA_CONSEGNA_CARTACEO = DateTime.MinValue;
			this.m_DATA_CARICAMENTO_PORTALE_CARTACEO = DateTime.MinValue;

			this.m_sUffGiudiziario = string.Empty;
			this.m_sTkUdienza = string.Empty;
			this.m_sTkVerbale = string.Empty;
			this.m_sNRG = string.Empty;
			this.m_sRGNR = string.Empty;
			this.m_sAula = string.Empty;
			this.m_sEnte = string.Empty;
			this.m_sSezione = string.Empty;
			this.m_sSezDistaccata = string.Empty;
			this.m_sImpPrincipale = string.Empty;
			this.m_sPM = string.Empty;
			this.m_sPG = string.Empty;
			this.m_sGiudice = string.Empty;
			this.isPresidente = false;
			this.m_sCancelliere = string.Empty;
			this.m_sEsito = string.Empty;
			this.m_sDataRinvio = string.Empty;
			this.m_sRito = string.Empty;
			this.m_sNote = string.Empty;
			this.m_sIDNote = string.Empty;
		
			this.m_sOrain = string.Empty;
			this.m_sOraFine = string.Empty;
			this.m_sPersona_Interrogata = string.Empty;
			this.m_sInterrogatorio = string.Empty;

			#region perizia	

			this.m_sPeriziaGIUDICE_PRESIDENTE = string.Empty;
			this.m_sPeriziaUTENZA_TELEFONICA = string.Empty;
			this.m_sPeriziaIN_USO = string.Empty;
			this.m_sPeriziaAMBIENTALE = string.Empty;
			this.m_sPeriziaRIT = string.Empty;
			this.m_sPeriziaRG_TRIB = string.Empty;
			this.m_sPeriziaPROGRESSIVO = string.Empty;
			this.m_sPeriziaPROGRESSIVOUTENZA = string.Empty;
			this.m_sPeriziaDURATA_FILE = string.Empty;
			this.m_sPeriziaTEL_SMS = string.Empty;
			this.m_sPeriziaVERSO = string.Empty;
			this.m_sPeriziaTELEFONATA = string.Empty;
			this.m_sPeriziaTIPO = string.Empty;
			this.m_sPeriziaDATA = string.Empty;
			this.m_sPeriziaORA = string.Empty;
			this.m_sPeriziaUTENTE_DES = string.Empty;
			this.m_sPeriziaINTERLOCUTORE_DES = string.Empty;
			this.m_sPeriziaUTENTE = string.Empty;
			this.m_sPeriziaINTERLOCUTORE = string.Empty;
			this.m_sPeriziaDESCRIZIONE_TIPO = string.Empty;
			this.m_sNotaPerizia = string.Empty;

			#endregion
		}


		/// <summary>
		/// Copies the service, hearing, note and PM/PG/judge fields from sXN and adds its judge
		/// lists to this instance's lists. The heading, totals, article and charge fields, and
		/// every perizia field except m_sNotaPerizia, keep this instance's values. sXN and its
		/// lists must not be null.
		/// </summary>
		public void SetValue(strucXinfoNet sXN)
		{

			this.m_ExPost = sXN.m_ExPost;
			this.m_sTipoServizio = sXN.m_sTipoServizio;
			this.m_sDataConsegna = sXN.m_sDataConsegna;
			this.m_sDataProcesso = sXN.m_sDataProcesso;
			this.m_sStatoDelServizio = sXN.m_sStatoDelServizio;
			this.m_sOperatoreAula = sXN.m_sOperatoreAula;
			this.m_sTrascrittore = sXN.m_sTrascrittore;

			this.m_sDataOraInizioUdienza = sXN.m_sDataOraInizioUdienza;
			this.m_sDataOraFineUdienza = sXN.m_sDataOraFineUdienza;
			this.m_sDataOraPrevistaConsegnaUdienza = sXN.m_sDataOraPrevistaConsegnaUdienza;

			this.m_PDF_VERBALE = sXN.m_PDF_VERBALE;
			this.m_DATA_PREVISTA_CONSEGNA = sXN.m_DATA_PREVISTA_CONSEGNA;
			this.m_CK_ATT_PRESENZA = sXN.m_CK_ATT_PRESENZA;
			this.m_PDF_ATT_PRESENZA = sXN.m_PDF_ATT_PRESENZA;
			this.m_PDF_ATT_CONSEGNA = sXN.m_PDF_ATT_CONSEGNA;
			this.m_DATA_CONSEGNA_CARTACEO = sXN.m_DATA_CONSEGNA_CARTACEO;
			this.m_DATA_CARICAMENTO_PORTALE_CARTACEO = sXN.m_DATA_CARICAMENTO_PORTALE_CARTACEO;
			this.m_sUffGiudiziario = sXN.m_sUffGiudiziario;
			this.m_sTkUdienza = sXN.m_sTkUdienza;
			this.m_sTkVerbale = sXN.m_sTkVerbale;
			this.m_sNRG = sXN.m_sNRG;
			this.m_sRGNR = sXN.m_sRGNR;
			this.m_sAula = sXN.m_sAula;
			this.m_sEnte = sXN.m_sEnte;
			this.m_sSezione = sXN.m_sSezione;
			this.m_sSezDistaccata = sXN.m_sSezDistaccata;
			this.m_sImpPrincipale = sXN.m_sImpPrincipale;
			this.m_sEsito = sXN.m_sEsito;
			this.m_sDataRinvio = sXN.m_sDataRinvio;
			this.m_sPM = sXN.m_sPM;
			this.isPresidente = sXN.isPresidente;
			this.m_sPG = sXN.m_sPG;
			this.m_sGiudice = sXN.m_sGiudice;
			this.m_sCancelliere = sXN.m_sCancelliere;
			this.m_sNote = sXN.m_sNote;
			this.m_sIDNote = sXN.m_sIDNote;
			this.m_sNotaPerizia = sXN.m_sNotaPerizia;
			this.m_sRito = sXN.m_sRito;

			this.m_sOrain = sXN.m_sOrain;
			this.m_sOraFine = sXN.m_sOraFine;
			this.m_sPersona_Interrogata = sXN.m_sPersona_Interrogata;
			this.m_sInterrogatorio = sXN.m_sInterrogatorio;

			// Names are added to the existing lists, not put in their place. If this instance
			// already holds [A] and sXN holds [A], the result is [A, A]. RecuperaDati avoids that
			// by running ResetValue first.
			foreach (string s in sXN.m_vStrGiudiceALatere)
			{
				this.m_vStrGiudiceALatere.Add(s);
			}

			foreach (string s in sXN.m_vStrGiudicePopolare)
			{
				this.m_vStrGiudicePopolare.Add(s);
			}

			foreach (string s in sXN.m_vStrGiudiceRelatore)
			{
				this.m_vStrGiudiceRelatore.Add(s);
			}

			foreach (string s in sXN.m_vStrConsigliere)
			{
				this.m_vStrConsigliere.Add(s);
			}

			foreach (string s in sXN.m_vStrCompPriv)
			{
				this.m_vStrCompPriv.Add(s);
			}

			foreach (string s in sXN.m_vStrGiudiceOnorario)
			{
				this.m_vStrGiudiceOnorario.Add(s);
			}

			foreach (string s in sXN.m_vStrGiudiceMilitare)
			{
				this.m_vStrGiudiceMilitare.Add(s);
			}
		}

		/// <summary>
		/// Fills in the destination only where it is blank, using the source's value; fields the
		/// destination already has are never overwritten, and the source is not changed. For
		/// example, a destination with an empty Aula and Aula "3" in the source ends with "3",
		/// while a destination Aula "1" stays "1". Both records must have non-null lists.
		/// </summary>
		public static void mergeTwoXINFO(strucXinfoNet xinfoProvenienza, strucXinfoNet xinfoDestinazione)
		{

			#region decrittore-udienza-verbale
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sAula))
			{
				xinfoDestinazione.m_sAula = xinfoProvenienza.m_sAula;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sCancelliere))
			{
				xinfoDestinazione.m_sCancelliere = xinfoProvenienza.m_sCancelliere;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sDataConsegna))
			{
				xinfoDestinazione.m_sDataConsegna = xinfoProvenienza.m_sDataConsegna;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sDataProcesso))
			{
				xinfoDestinazione.m_sDataProcesso = xinfoProvenienza.m_sDataProcesso;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sDataRinvio))
			{
				xinfoDestinazione.m_sDataRinvio = xinfoProvenienza.m_sDataRinvio;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sEnte))
			{
				xinfoDestinazione.m_sEnte = xinfoProvenienza.m_sEnte;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sEsito))
			{
				xinfoDestinazione.m_sEsito = xinfoProvenienza.m_sEsito;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sDataOraInizioUdienza))
			{
				xinfoDestinazione.m_sDataOraInizioUdienza = xinfoProvenienza.m_sDataOraInizioUdienza;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sDataOraFineUdienza))
			{
				xinfoDestinazione.m_sDataOraFineUdienza = xinfoProvenienza.m_sDataOraFineUdienza;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sDataOraPrevistaConsegnaUdienza))
			{
				xinfoDestinazione.m_sDataOraPrevistaConsegnaUdienza = xinfoProvenienza.m_sDataOraPrevistaConsegnaUdienza;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sImpPrincipale))
			{
				xinfoDestinazione.m_sImpPrincipale = xinfoProvenienza.m_sImpPrincipale;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sInterrogatorio))
			{
				xinfoDestinazione.m_sInterrogatorio = xinfoProvenienza.m_sInterrogatorio;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sNote))
			{
				xinfoDestinazione.m_sNote = xinfoProvenienza.m_sNote;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sNRG))
			{
				xinfoDestinazione.m_sNRG = xinfoProvenienza.m_sNRG;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sOperatoreAula))
			{
				xinfoDestinazione.m_sOperatoreAula = xinfoProvenienza.m_sOperatoreAula;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sOraFine))
			{
				xinfoDestinazione.m_sOraFine = xinfoProvenienza.m_sOraFine;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sOrain))
			{
				xinfoDestinazione.m_sOrain = xinfoProvenienza.m_sOrain;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sPersona_Interrogata))
			{
				xinfoDestinazione.m_sPersona_Interrogata = xinfoProvenienza.m_sPersona_Interrogata;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sPG))
			{
				xinfoDestinazione.m_sPG = xinfoProvenienza.m_sPG;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sPM))
			{
				xinfoDestinazione.m_sPM = xinfoProvenienza.m_sPM;
			}
			// The judge is filled in only when both records mark it as presiding and the
			// destination name is blank. An ordinary judge is never merged, and a presiding name
			// never fills an ordinary slot.
			if (xinfoDestinazione.isPresidente && xinfoProvenienza.isPresidente && string.IsNullOrWhiteSpace(xinfoDestinazione.m_sGiudice))
			{
				xinfoDestinazione.m_sGiudice = xinfoProvenienza.m_sGiudice;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sRGNR))
			{
				xinfoDestinazione.m_sRGNR = xinfoProvenienza.m_sRGNR;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sRito))
			{
				xinfoDestinazione.m_sRito = xinfoProvenienza.m_sRito;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sSezDistaccata))
			{
				xinfoDestinazione.m_sSezDistaccata = xinfoProvenienza.m_sSezDistaccata;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sSezione))
			{
				xinfoDestinazione.m_sSezione = xinfoProvenienza.m_sSezione;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sStatoDelServizio))
			{
				xinfoDestinazione.m_sStatoDelServizio = xinfoProvenienza.m_sStatoDelServizio;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sTipoServizio))
			{
				xinfoDestinazione.m_sTipoServizio = xinfoProvenienza.m_sTipoServizio;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sTkUdienza))
			{
				xinfoDestinazione.m_sTkUdienza = xinfoProvenienza.m_sTkUdienza;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sTkVerbale))
			{
				xinfoDestinazione.m_sTkVerbale = xinfoProvenienza.m_sTkVerbale;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sTrascrittore))
			{
				xinfoDestinazione.m_sTrascrittore = xinfoProvenienza.m_sTrascrittore;
			}
			if (string.IsNullOrWhiteSpace(xinfoDestinazione.m_sUffGiudiziario))
			{
				xinfoDestinazione.m_sUffGiudiziario = xinfoProvenienza.m_sUffGiudiziario;
			}
			#endregion

			#region udienza
			// Lists are merged whole: when the destination list is empty, all source names are
			// copied; when it holds even one name, it is left unchanged, with no merging of single
			// names.
			if (xinfoDestinazione.m_vStrCompPriv.Count < 1)
			{
				xinfoDestinazione.m_vStrCompPriv.AddRange(xinfoProvenienza.m_vStrCompPriv.ToArray());
			}

			if (xinfoDestinazione.m_vStrConsigliere.Count < 1)
			{
				xinfoDestinazione.m_vStrConsigliere.AddRange(xinfoProvenienza.m_vStrConsigliere.ToArray());
			}

			if (xinfoDestinazione.m_vStrGiudiceALatere.Count < 1)
			{
				xinfoDestinazione.m_vStrGiudiceALatere.AddRange(xinfoProvenienza.m_vStrGiudiceALatere.ToArray());
			}

			if (xinfoDestinazione.m_vStrGiudiceOnorario.Count < 1)
			{
				xinfoDestinazione.m_vStrGiudiceOnorario.AddRange(xinfoProvenienza.m_vStrGiudiceOnorario.ToArray());
			}

			if (xinfoDestinazione.m_vStrGiudicePopolare.Count < 1)
			{
				xinfoDestinazione.m_vStrGiudicePopolare.AddRange(xinfoProvenienza.m_vStrGiudicePopolare.ToArray());
			}
			
			if (xinfoDestinazione.m_vStrGiudiceRelatore.Count < 1)
			{
				xinfoDestinazione.m_vStrGiudiceRelatore.AddRange(xinfoProvenienza.m_vStrGiudiceRelatore.ToArray());
			}

			if (xinfoDestinazione.m_vStrGiudiceMilitare.Count < 1)
			{
				xinfoDestinazione.m_vStrGiudiceMilitare.AddRange(xinfoProvenienza.m_vStrGiudiceMilitare.ToArray());
			}
		
			#endregion
		}

		//PER CWX
		public static bool ReplaceDatiPraticaIntoCWX(String nomefilecwx, strucXinfoNet newXINFO)
		{
            // Loads the cwx file, rewrites the fields under the first ChryMarkers element and
            // saves the file over itself. The result is false when no ChryMarkers element exists.
            // Exceptions from Load and Save reach the caller.
            var d = new XmlDocument();
            // With no resolver, external DTDs and entities referred to by the file are not fetched
            // while it loads.
            d.XmlResolver = null;

			d.Load(nomefilecwx);

			XmlNodeList lista = d.GetElementsByTagName("ChryMarkers");
			if (lista.Count > 0)
			{
				XmlNode nodeMarkers = lista[0];
				// Create a stream
				MemoryStream s = new MemoryStream();
                // A null encoding makes XmlTextWriter write UTF-8, which matches the UTF-8
                // decoding below. The using block disposes the writer, which flushes it into the
                // stream; ToArray still works after the stream is closed.
                using (var textWriter = new XmlTextWriter(s, null))
                {
                    // A time worked of 0 makes WriteInXml leave out TIMEWORK, so an existing
                    // TIMEWORK child is not replaced and is added back by the loop below.
                    WriteInXml(textWriter, newXINFO, 0);
                }

                var MarkerString = System.Text.Encoding.UTF8.GetString(s.ToArray());
				// Replaces the fields under the first ChryMarkers node with the newly written ones.
				// Its other children, such as audio, wiretap, layout or time worked entries, are
				// kept after them.
				List<XmlNode> altriNodi = new List<XmlNode>();
				// The children are copied to a list first, because setting InnerXml removes every
				// current child of the node.
				foreach (XmlNode n in nodeMarkers.ChildNodes) altriNodi.Add(n);
				nodeMarkers.InnerXml = MarkerString;				
				foreach (XmlNode n in altriNodi)
				{
					// The indexer returns the first child element with that name and namespace.
					// Old elements whose names appear in the new content are dropped; others are
					// appended after the new fields. For example, an old NRG is replaced, while an
					// old AUDIO_VIDEO is kept. Old non-element children, such as whitespace, are
					// also kept at the end.
					if (nodeMarkers[n.LocalName, n.NamespaceURI] == null)
						nodeMarkers.AppendChild(n);
				}
				
				d.Save(nomefilecwx);
				return true;
			}
			else
			{
				//file non corretto
				return false;			
			}

		}

		/// <summary>
		/// Reads the whole cwx file, but gives back only the compression flag and the PDFxmlversion
		/// row, column and parser values through the ref arguments; the other data read is
		/// discarded. The result is false for a missing file or a failed read.
		/// </summary>
		public static bool ExtractFromCWXmarkers(String nomefilecwx, ref Boolean gZippa, ref int iRows, ref int iCols, ref String sParserXML)
		{
			strucXinfoNet XInfoNet = new strucXinfoNet();
			XInfoNet.ResetValue();
			if (!File.Exists(nomefilecwx))
			{
				return false;
			}
			try
			{
				byte[] unGZnewDocumentMarkers = null;
				System.Collections.Queue ListaFileAudio = new System.Collections.Queue();

				string sFileCronologia = String.Empty;
				string sFileStrisciata = null;
				string sTimingStrisciata = null;

				// gZippa is set to true before the read, so it remains true when the file has no
				// gZippped attribute.
				gZippa = true;
				double m_dTimeWork = 0;
				string dCWXFileVersion = String.Empty;
				Wiretap Perizia = new Wiretap();
				String sLastAudioVideoFilename = String.Empty;
				double lLastAudioVideoPosition = 0;
				int iLastCursorposition = 0;
				// bVerificaAudio keeps its default of true here, so an audio file listed in the
				// cwx but missing from its folder shows a message box.
				if (ReadFromXml(nomefilecwx, XInfoNet, ref unGZnewDocumentMarkers, ref ListaFileAudio, ref sFileCronologia, ref sFileStrisciata, ref sTimingStrisciata, ref gZippa, ref iRows, ref iCols, ref sParserXML, ref m_dTimeWork, Perizia, ref dCWXFileVersion, ref sLastAudioVideoFilename, ref lLastAudioVideoPosition, ref iLastCursorposition))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns a new, filled record, or null when the file does not exist or the read fails.
		/// The other values that ReadFromXml gives back through its ref arguments are discarded.
		/// </summary>
		public static strucXinfoNet ExtractFromCWX(String nomeFilecwx)
		{
			strucXinfoNet XInfoNet = new strucXinfoNet();
			XInfoNet.ResetValue();
			if (!File.Exists(nomeFilecwx))
			{
				return null;
			}

			try
			{
				byte[] unGZnewDocumentMarkers = null;
				System.Collections.Queue ListaFileAudio = new System.Collections.Queue();

				string sFileCronologia = String.Empty;
				string sFileStrisciata = null;
				string sTimingStrisciata = null;

				Boolean gZippa = true;
				int iRows = 0;
				int iCols = 0;
				String sParserXML = String.Empty;
				double m_dTimeWork = 0;
				Wiretap Perizia = new Wiretap();
				String sLastAudioVideoFilename = String.Empty;
				double lLastAudioVideoPosition = 0;
				String dCWXFileVersion = String.Empty;
				int iLastCursorposition = 0;
				// Audio checking is turned off, so missing audio files are skipped without
				// messages.
				if (ReadFromXml(nomeFilecwx, XInfoNet, ref unGZnewDocumentMarkers, ref ListaFileAudio, ref sFileCronologia, ref sFileStrisciata, ref sTimingStrisciata, ref gZippa, ref iRows, ref iCols, ref sParserXML, ref m_dTimeWork, Perizia, ref dCWXFileVersion, ref sLastAudioVideoFilename, ref lLastAudioVideoPosition, ref iLastCursorposition, false))//bVerificaAudio = false
				{
					return XInfoNet;
				}
				else
				{
					return null;
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the cwx file as a stream of nodes and fills nuovaStruttura, the ref arguments and
		/// Perizia. Elements with known names are read by content, list containers select the list
		/// that later text goes into, and some elements give only their attributes. Any exception
		/// shows a message box and returns false, and the fields already read stay in
		/// nuovaStruttura.
		/// </summary>
		public static bool ReadFromXml(String DocumentFileName, strucXinfoNet nuovaStruttura, ref byte[] binaryData, ref System.Collections.Queue ListaFileAudio, ref string sFileCronologia, ref string sStrisciata, ref string sTimingStrisciata, ref Boolean gZippa, ref int iRows, ref int iCols, ref String sParserXML, ref double m_dTimeWork, Wiretap Perizia, ref string dCWXFileVersion, ref string sLastAudioVideoFilename, ref double lLastAudioVideoPosition, ref int iLastCursorposition, Boolean bVerificaAudio = true)
		{
			XmlTextReader textReader;
			int i;
			string sTemp;
			bool bvalue = false; i = 0; textReader = null;

// Audio names in FILE_AUDIO are looked up in the folder that holds the cwx file.
String sPathFiles = System.IO.Path.GetDirectoryName(DocumentFileName);//c:\temp
			// The record is reset here, so values from an earlier load never mix with this file's
			// values.
			nuovaStruttura.ResetValue();
			try
			{
				// Load the reader with the data file and ignore all white space nodes.         
                textReader = new XmlTextReader(DocumentFileName);
                // With no resolver, the reader does not fetch external DTDs or entities named in
                // the file.
                textReader.XmlResolver = null;

				// Parse the file and display each of the nodes. 
				while (textReader.Read())
				{
					// Only element starts, element ends and text nodes matter here; other node
					// kinds are skipped.
					switch (textReader.NodeType)
					{
						case XmlNodeType.Element:
							if (textReader.Name == "ChryMarkers")
							{
								// The namespace URI of ChryMarkers is returned as the file version
								// string.
								dCWXFileVersion = textReader.NamespaceURI;
							}
							else if (textReader.Name == "TIPO_SERVIZIO")
							{
								// ReadElementContentAsString reads the element's text and moves
								// the reader past its end tag. It throws XmlException if the
								// element holds child elements, which the catch below turns into a
								// false result.
								nuovaStruttura.m_sTipoServizio = textReader.ReadElementContentAsString();
							}
                            else if (textReader.Name == "DATA_CONSEGNA")
							{
								nuovaStruttura.m_sDataConsegna = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "UDIENZA_DEL")
							{
								nuovaStruttura.m_sDataProcesso = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "STATO_SERVIZIO")
							{
								nuovaStruttura.m_sStatoDelServizio = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "OPERATORE_AULA")
							{
								nuovaStruttura.m_sOperatoreAula = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "TRASCRITTORE")
							{
								nuovaStruttura.m_sTrascrittore = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "TRIBUNALE")
							{
								nuovaStruttura.m_sUffGiudiziario = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "TKUDIENZA")
							{
								nuovaStruttura.m_sTkUdienza = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "TKVERBALE")
							{
								nuovaStruttura.m_sTkVerbale = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "NRG")
							{
								nuovaStruttura.m_sNRG = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "RGNR")
							{
								nuovaStruttura.m_sRGNR = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "NUM_DI_RUOLO")
							{
								// NUM_DI_RUOLO fills m_sAula, matching the element that WriteInXml
								// writes from m_sAula.
								nuovaStruttura.m_sAula = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "ENTE")
							{
								nuovaStruttura.m_sEnte = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "SEZIONE")
							{
								nuovaStruttura.m_sSezione = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "SEZ_DISTACCATA")
							{
								nuovaStruttura.m_sSezDistaccata = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "IMPUTATO")
							{
								nuovaStruttura.m_sImpPrincipale = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "ESITO")
							{
								nuovaStruttura.m_sEsito = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "DATA_RINVIO")
							{
								nuovaStruttura.m_sDataRinvio = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "PM")
							{
								nuovaStruttura.m_sPM = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "GIUDICE_PRESIDENTE")
							{
								// WriteInXml writes GIUDICE_PRESIDENTE before GIUDICE, and puts
								// the name in only one of them. For example, for a presiding judge
								// "X" the first element sets the name and the flag, and the empty
								// GIUDICE then keeps the flag true. For an ordinary judge "Y", the
								// empty first element clears the flag and GIUDICE sets the name.
								string giudice = textReader.ReadElementContentAsString();
								if (string.IsNullOrWhiteSpace(giudice))
								{
									nuovaStruttura.isPresidente = false;
								}
								else
								{
									nuovaStruttura.m_sGiudice = giudice;
									nuovaStruttura.isPresidente = true;
								}
							}
							else if (textReader.Name == "PG")
							{
								nuovaStruttura.m_sPG = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "GIUDICE")
							{
								string giudice = textReader.ReadElementContentAsString();
								// An empty GIUDICE means the name, if any, was written as
								// presiding judge, so the flag follows the name already read.
								if (string.IsNullOrWhiteSpace(giudice))
								{
									nuovaStruttura.isPresidente = !string.IsNullOrWhiteSpace(nuovaStruttura.m_sGiudice);
								}
								else
								{
									nuovaStruttura.m_sGiudice = giudice; 
									nuovaStruttura.isPresidente = false;


								}
							}
							else if (textReader.Name == "CANCELLIERE")
							{
								nuovaStruttura.m_sCancelliere = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "NOTE")
							{
								nuovaStruttura.m_sNote = textReader.ReadElementContentAsString();
								// The note is also copied into the Wiretap when one is passed.
								if (Perizia != null)
								{
									Perizia.textBoxNote = nuovaStruttura.m_sNote;
								}
							} //PER IL VERBALE
							else if (textReader.Name == "TECNICALEVENTS")
							{
								// The TECNICALEVENTS element feeds the characters-worked total,
								// TOT_CARATTERI_LAVORATI.
								nuovaStruttura.sCaratteriLavorati = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "TOT_PAGINE_LAVORATE")
							{
								nuovaStruttura.sPagineLavorate = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "INTERROGATORIO")
							{
								nuovaStruttura.m_sInterrogatorio = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "PERSONA_INTERROGATA")
							{
								nuovaStruttura.m_sPersona_Interrogata = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "ORAIN")
							{
								nuovaStruttura.m_sOrain = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "ORAFINE")
							{
								nuovaStruttura.m_sOraFine = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "GIUDICI_ALATERE")
							{
								// A container sets a code that tells the Text branch below which
								// list to fill: 1 to 7 are the judge lists in WriteInXml's order,
								// and 10 is the audio file list. The container's tag must match
								// the one WriteInXml writes.
								i = 1;
							}
							else if (textReader.Name == "GIDUCI_POPOLARI")
							{
								i = 2;
							}
							else if (textReader.Name == "GIUDICI_RELATORI")
							{
								i = 3;
							}
							else if (textReader.Name == "CONSIGLIERI")
							{
								i = 4;
							}
							else if (textReader.Name == "COMP_PRIVATI")
							{
								i = 5;
							}
							else if (textReader.Name == "GIUDICI_ONORARIO")
							{
								i = 6;
							}
							else if (textReader.Name == "GIUDICI_MILITARE")
							{
								i = 7;
							}
							else if (textReader.Name == "FILE_AUDIO")
							{
								i = 10;
							}
							else if (textReader.Name == "TIMEWORK")
							{
								// ReadElementContentAsDouble uses the XML number format, which
								// matches WriteInXml's invariant output. A comma decimal separator
								// throws and makes the read return false.
								m_dTimeWork = textReader.ReadElementContentAsDouble();
							}
							else if (textReader.Name == "FILE_CRONOLOGIA")
							{
								sFileCronologia = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "PDFxmlversion")
							{
								if (textReader.HasAttributes)
								{
									while (textReader.MoveToNextAttribute())
									{

										if (textReader.Name.Equals("gZippped"))
										{
											// Boolean.Parse accepts "True" or "False" in any case.
											// Any other value, or a non-numeric iRows or iCols,
											// throws and makes the whole read return false.
											gZippa = Boolean.Parse(textReader.Value);
										}
										else if (textReader.Name.Equals("iRows"))
										{
											iRows = int.Parse(textReader.Value);
										}
										else if (textReader.Name.Equals("iCols"))
										{
											iCols = int.Parse(textReader.Value);
										}
										else if (textReader.Name.Equals("sParserXML"))
										{
											sParserXML = textReader.Value;
										}
									}
								}

							}
							else if (textReader.Name == "WIRETAP")
							{
								// MoveToNextAttribute returns false when there are no attributes,
								// so no HasAttributes check is needed here. The attribute names
								// are mapped to the Wiretap's members; for example, RGNR fills its
								// textBoxRGNR and not the record's m_sRGNR.
								while (textReader.MoveToNextAttribute())
								{

									if (textReader.Name.Equals("dateTimePickerData"))
									{
										if (Perizia != null)
										{
											Perizia.dateTimePickerData = textReader.Value;
										}
										if (Perizia != null)
										{
											// A date attribute also sets bDataChecked, so the
											// Wiretap shows the date as given.
											Perizia.bDataChecked = true;
										}
									}

									if (textReader.Name.Equals("textBoxProgressivo") && Perizia != null)
									{
										Perizia.textBoxProgressivo = textReader.Value;
									}

									if (textReader.Name.Equals("m_sWireTapDITTA") && Perizia != null)
									{
										Perizia.comboBoxEU = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxVersoNumero") && Perizia != null)
									{
										Perizia.textBoxVersoNumero = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxUtente") && Perizia != null)
									{
										Perizia.textBoxUtente = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxInterlocutore") && Perizia != null)
									{
										Perizia.textBoxInterlocutore = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxUtenzaTelefonica") && Perizia != null)
									{
										Perizia.textBoxUtenzaTelefonica = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxInUso") && Perizia != null)
									{
										Perizia.textBoxInUso = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxRIT") && Perizia != null)
									{
										Perizia.textBoxRIT = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxRGTRIB") && Perizia != null)
									{
										Perizia.textBoxRGTRIB = textReader.Value;
									}

									if (textReader.Name.Equals("RGNR") && Perizia != null)
									{
										Perizia.textBoxRGNR = textReader.Value;
									}

									if (textReader.Name.Equals("textBoxDurataFile") && Perizia != null)
									{
										Perizia.textBoxDurataFile = textReader.Value;
									}

									if (textReader.Name.Equals("comboBoxTIPO") && Perizia != null)
									{
										Perizia.comboBoxTipo = textReader.Value;
									}

									if (textReader.Name.Equals("IdWireTap") && Perizia != null)
									{
										Perizia.IDWireTap = textReader.Value;
									}
								}
							}
							else if (textReader.Name == "AUDIO_VIDEO")
							{
								if (textReader.HasAttributes)
								{
									while (textReader.MoveToNextAttribute())
									{
										if (textReader.Name.Equals("LastAudioVideoFilename"))
										{
											sLastAudioVideoFilename = textReader.Value;
										}
										else if (textReader.Name.Equals("LastAudioVideoPosition"))
										{
											sTemp = textReader.Value;
											// Both ',' and '.' become the current culture's
											// decimal separator before the value is parsed with
											// that culture. For example, "12.5" on a culture that
											// uses ',' becomes "12,5", which is 12.5. This means
											// the value must not contain group separators.
											string sDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
											sTemp = sTemp.Replace(",", sDecimalSeparator);
											sTemp = sTemp.Replace(".", sDecimalSeparator);
											lLastAudioVideoPosition = Convert.ToDouble(sTemp);
										}
										else if (textReader.Name.Equals("LastSelectionStart"))
										{
											string sTempLastSelection = textReader.Value;
											// A value that is not an integer throws and makes the
											// read return false.
											iLastCursorposition = Convert.ToInt32(sTempLastSelection);
										}
									}
								}
							}
							else if (textReader.Name == "FILE_STRISCIATA")
							{
								sTemp = textReader.ReadElementContentAsString();
								if (!string.IsNullOrEmpty(sTemp) && !string.IsNullOrWhiteSpace(sTemp))
								{
									// The base64 text is decoded to bytes only when it is not
									// blank; otherwise binaryData keeps the value passed in.
									// Invalid base64 throws and makes the read return false.
									binaryData = System.Convert.FromBase64String(sTemp);
								}
							}
							else if (textReader.Name == "STRISCIATA_COMPLETA")
							{
								Encoding iso_8859_1 = Encoding.GetEncoding("iso-8859-1");
								// The decoded bytes are turned into text with ISO-8859-1, one
								// character for each byte.
								sStrisciata = iso_8859_1.GetString(System.Convert.FromBase64String(textReader.ReadElementContentAsString()));
							}
							else if (textReader.Name == "STRISCIATA_COMPLETA_TIMING")
							{
								sTimingStrisciata = textReader.ReadElementContentAsString();
							}
							else if (textReader.Name == "VERIFYSIGN")
							{
								sTemp = textReader.ReadElementContentAsString();
							}
							break;
						case XmlNodeType.EndElement: //Display the end of the element.
							// Any end tag clears the list code, so text after a container has
							// closed is not added to any list.
							i = 0;
							break;
						case XmlNodeType.Text: //Display the text in each element.
							// ReadContentAsString leaves the reader on the item's end tag, and the
							// loop's next Read moves past that tag without handling it. The list
							// code therefore stays set from one Elemento_n to the next and is
							// cleared by the container's own end tag.
							switch (i)
							{
								case 1:
									nuovaStruttura.m_vStrGiudiceALatere.Add(textReader.ReadContentAsString());
									break;
								case 2:
									nuovaStruttura.m_vStrGiudicePopolare.Add(textReader.ReadContentAsString());
									break;
								case 3:
									nuovaStruttura.m_vStrGiudiceRelatore.Add(textReader.ReadContentAsString());
									break;
								case 4:
									nuovaStruttura.m_vStrConsigliere.Add(textReader.ReadContentAsString());
									break;
								case 5:
									nuovaStruttura.m_vStrCompPriv.Add(textReader.ReadContentAsString());
									break;
								case 6:
									nuovaStruttura.m_vStrGiudiceOnorario.Add(textReader.ReadContentAsString());
									break;
								case 7:
									nuovaStruttura.m_vStrGiudiceMilitare.Add(textReader.ReadContentAsString());
									break;
								case 10:
                                    // GetDirectoryName gives an empty string for a bare file name,
                                    // and then no audio file is queued and no warning is shown.
                                    // The name from the XML is joined to the folder with a
                                    // backslash.
                                    if (sPathFiles.Length > 0)
                                    {
                                        var sSourceAudioFile = sPathFiles + @"\" + textReader.ReadContentAsString();
                                        if (File.Exists(sSourceAudioFile))
                                        {
                                            ListaFileAudio.Enqueue(sSourceAudioFile);
                                        }
                                        else
                                        {
                                            if (bVerificaAudio)
                                            {
                                                // This message appears once for each missing file,
                                                // only when bVerificaAudio is true.
                                                MessageBox.Show(@"Il file: " + System.IO.Path.GetFileNameWithoutExtension(sSourceAudioFile) + System.Environment.NewLine + @"è assente nella cartella audio" + System.Environment.NewLine + System.Environment.NewLine + "L'elenco dei file contenuti nella cartella verrà presentato allo scadere dei primi 15 secondi.", "Verifica Stretime sui File Audio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
									break;
								default:
									break;
							}
							break;
						default:
							break;
					}
				}
				// The result is true only when the reader reached the end of the file without
				// throwing.
				bvalue = true;
				// Close the reader.
				textReader.Close();
			}
			catch (Exception ex)
			{
				// Every failure in parsing, XML syntax, base64 or file access ends here with a
				// message box and a false result, so callers see no exception from this method.
				MessageBox.Show(ex.Message, "IMPOSSIBILE CARICARE LA PROSA", MessageBoxButtons.OK, MessageBoxIcon.Error);
				bvalue = false;
				textReader.Close();
			}
			return bvalue;
		}

		/// <summary>
		/// Writes the record's elements one after another, with no enclosing element; the caller's
		/// writer must already be inside the element that holds them, as ReplaceDatiPraticaIntoCWX
		/// does with ChryMarkers. Every string field must be non-null, because each one is written
		/// through ToString. The perizia, totals and m_ExPost fields are not written.
		/// </summary>
		public static void WriteInXml(XmlTextWriter textWriter, strucXinfoNet m_structXinfoNet, double m_dTimeWork)
		{

			textWriter.WriteElementString("TIPO_SERVIZIO", m_structXinfoNet.m_sTipoServizio.ToString());
            textWriter.WriteElementString("DATA_CONSEGNA", m_structXinfoNet.m_sDataConsegna.ToString());
			textWriter.WriteElementString("UDIENZA_DEL", m_structXinfoNet.m_sDataProcesso.ToString());
			textWriter.WriteElementString("STATO_SERVIZIO", m_structXinfoNet.m_sStatoDelServizio.ToString());
			textWriter.WriteElementString("OPERATORE_AULA", m_structXinfoNet.m_sOperatoreAula.ToString());
			textWriter.WriteElementString("TRASCRITTORE", m_structXinfoNet.m_sTrascrittore.ToString());
			textWriter.WriteElementString("TRIBUNALE", m_structXinfoNet.m_sUffGiudiziario.ToString());
			textWriter.WriteElementString("TKUDIENZA", m_structXinfoNet.m_sTkUdienza.ToString());
			textWriter.WriteElementString("TKVERBALE", m_structXinfoNet.m_sTkVerbale.ToString());
			textWriter.WriteElementString("NRG", m_structXinfoNet.m_sNRG.ToString());
			textWriter.WriteElementString("RGNR", m_structXinfoNet.m_sRGNR.ToString());
			textWriter.WriteElementString("NUM_DI_RUOLO", m_structXinfoNet.m_sAula.ToString());
			textWriter.WriteElementString("ENTE", m_structXinfoNet.m_sEnte.ToString());
			textWriter.WriteElementString("SEZIONE", m_structXinfoNet.m_sSezione.ToString());
			textWriter.WriteElementString("SEZ_DISTACCATA", m_structXinfoNet.m_sSezDistaccata.ToString());
			textWriter.WriteElementString("IMPUTATO", m_structXinfoNet.m_sImpPrincipale.ToString());
			textWriter.WriteElementString("ESITO", m_structXinfoNet.m_sEsito.ToString());
			
			textWriter.WriteElementString("DATA_RINVIO", m_structXinfoNet.m_sDataRinvio.ToString());
			
			
			textWriter.WriteElementString("PM", m_structXinfoNet.m_sPM.ToString());
			// The judge's name goes into GIUDICE_PRESIDENTE or GIUDICE according to isPresidente,
			// and the other element is written empty. Both are always present, and ReadFromXml
			// relies on GIUDICE_PRESIDENTE coming first to rebuild the flag.
			if (m_structXinfoNet.isPresidente)
			{
				textWriter.WriteElementString("GIUDICE_PRESIDENTE", m_structXinfoNet.m_sGiudice.ToString());
			}
			else
			{
				textWriter.WriteElementString("GIUDICE_PRESIDENTE", string.Empty);
			}
			textWriter.WriteElementString("PG", m_structXinfoNet.m_sPG.ToString());
			if (m_structXinfoNet.isPresidente)
			{
				textWriter.WriteElementString("GIUDICE", string.Empty);
			}
			else
			{
				textWriter.WriteElementString("GIUDICE", m_structXinfoNet.m_sGiudice.ToString());
			}
			textWriter.WriteElementString("CANCELLIERE", m_structXinfoNet.m_sCancelliere.ToString());
			
			
			textWriter.WriteElementString("NOTE", m_structXinfoNet.m_sNote.ToString());

			textWriter.WriteElementString("INTERROGATORIO", m_structXinfoNet.m_sInterrogatorio.ToString());
			textWriter.WriteElementString("PERSONA_INTERROGATA", m_structXinfoNet.m_sPersona_Interrogata.ToString());
			textWriter.WriteElementString("ORAIN", m_structXinfoNet.m_sOrain.ToString());
			textWriter.WriteElementString("ORAFINE", m_structXinfoNet.m_sOraFine.ToString());

			// Each list is written as a container holding Elemento_1, Elemento_2 and so on,
			// numbered from 1 within each list. An empty list still writes its container.
			// ReadFromXml ignores the item names and only uses their text.
			int i = 0;
			textWriter.WriteStartElement("GIUDICI_ALATERE");
			foreach (String s in m_structXinfoNet.m_vStrGiudiceALatere)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			i = 0;
			// This container tag is spelled the same way as in ReadFromXml's check, and the two
			// must match for popular judges to load.
			textWriter.WriteStartElement("GIDUCI_POPOLARI");
			foreach (String s in m_structXinfoNet.m_vStrGiudicePopolare)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			i = 0;
			textWriter.WriteStartElement("GIUDICI_RELATORI");
			foreach (String s in m_structXinfoNet.m_vStrGiudiceRelatore)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			i = 0;
			textWriter.WriteStartElement("CONSIGLIERI");
			foreach (String s in m_structXinfoNet.m_vStrConsigliere)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			i = 0;
			textWriter.WriteStartElement("COMP_PRIVATI");
			foreach (String s in m_structXinfoNet.m_vStrCompPriv)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			i = 0;
			textWriter.WriteStartElement("GIUDICI_ONORARIO");
			foreach (String s in m_structXinfoNet.m_vStrGiudiceOnorario)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			i = 0;
			textWriter.WriteStartElement("GIUDICI_MILITARE");
			foreach (String s in m_structXinfoNet.m_vStrGiudiceMilitare)
			{
				i++;
				textWriter.WriteElementString("Elemento_" + i.ToString(), s.ToString());
			}
			textWriter.WriteEndElement();

			// TIMEWORK is written only when positive, in the invariant format that the
			// ReadFromXml TIMEWORK branch parses.
			if (m_dTimeWork > 0)
			{
				textWriter.WriteElementString("TIMEWORK", m_dTimeWork.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Rebuilds the record from a string made by EsportaStringaDati2. A null or empty string
		/// leaves the record reset. The deserialized object only fills this instance through
		/// SetValue, so fields that SetValue does not copy keep their current values.
		/// </summary>
		public void RecuperaDati(string p)
		{
			ResetValue();
			if (String.IsNullOrEmpty(p))
			{
				return;
			}
			// The same single-byte encoding as EsportaStringaDati2: it gives back every byte of the
			// binary payload, and the same bytes as ASCII for 7-bit strings.
			MemoryStream memStream = new MemoryStream(encoder.GetBytes(p));
			// Deserialize throws SerializationException when the binder refuses a type. A stream
			// whose root object is not a strucXinfoNet makes the cast throw InvalidCastException.
			// Neither exception is caught here.
			IFormatter formatter = new BinaryFormatter();
			formatter.Binder = new TipiConsentitiBinder();
			this.SetValue((strucXinfoNet)formatter.Deserialize(memStream));
		}

        /// <summary>
        /// Works the same as RecuperaDati: it resets, returns on an empty string, deserializes
        /// through the same binder and copies the result with SetValue.
        /// </summary>
        public void RecuperaDati2(string p)
        {
            ResetValue();
            if (String.IsNullOrEmpty(p))
            {
                return;
            }
            MemoryStream memStream = new MemoryStream(encoder.GetBytes(p));
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new TipiConsentitiBinder();
            this.SetValue((strucXinfoNet)formatter.Deserialize(memStream));
        }

        /// <summary>
        /// Serializes the whole object with BinaryFormatter, private fields and the encoder field
        /// included, and turns the bytes into a string with the ISO-8859-1 encoder, one character
        /// per byte. RecuperaDati and RecuperaDati2 read this string back.
        /// </summary>
        public string EsportaStringaDati2()
        {
            MemoryStream memStream = new MemoryStream ();
            
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(memStream, this);
            memStream.Flush();
            return encoder.GetString(memStream.GetBuffer());
        }

		//per il cwx
		public static string TogliQuadre(string nome)
		{
            // Removes every span from '[' to the next ']' and from '<' to the next '>', together
            // with the brackets. For example "ROSSI [PM] MARIO" becomes "ROSSI  MARIO"; the double
            // space is kept. A null name throws.
            Regex pattern = new Regex(@"\[[^\]]+\]|\<[^\>]+\>");			
			// The pattern needs at least one character between the brackets, so "[]" and "<>" stay
			// as they are. Nested brackets are not balanced: "[a[b]c]" loses "[a[b]" and keeps
			// "c]".
			return pattern.Replace(nome, string.Empty);
		}

		/// <summary>
		/// Limits what BinaryFormatter may create while RecuperaDati runs. The type name and
		/// assembly name in the stream are checked, and anything not explicitly allowed stops
		/// deserialization.
		/// </summary>
		private sealed class TipiConsentitiBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only the simple assembly name, the part before the first comma, is compared, so
				// version, culture and key do not matter. A null name counts as empty and is
				// refused by the checks below.
				var sNomeAssembly = (assemblyName ?? string.Empty).Split(',')[0].Trim();
				var sNomeTipo = typeName ?? string.Empty;

				if (sNomeTipo == typeof(strucXinfoNet).FullName && sNomeAssembly == typeof(strucXinfoNet).Assembly.GetName().Name)
				{
					// Returning null lets the formatter load the named type itself. It is allowed
					// only for this class from this class's own assembly.
					return null;
				}
				// Besides this class, only mscorlib types under System.Text, which covers the
				// serialized encoder, and List<string> are allowed. Any other generic list, or any
				// collection of another kind, is refused.
				if (sNomeAssembly == "mscorlib" && (sNomeTipo.StartsWith("System.Text.", StringComparison.Ordinal) || sNomeTipo.StartsWith("System.Collections.Generic.List`1[[System.String, mscorlib,", StringComparison.Ordinal)))
				{
					return null;
				}

				// Any type not allowed above throws, which aborts deserialization and reaches
				// RecuperaDati's caller.
				throw new SerializationException("Tipo non consentito: " + sNomeTipo);
			}
		}
		#endregion
	}
}
