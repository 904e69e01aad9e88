/*
 * Posts URL-encoded form requests to activation web services and returns the raw response text.
 * Each public method picks an endpoint (Attivo.asmx, AttivoCW.asmx or TableKey.asmx) and builds
 * the form body with one of the GetZipStr helpers. It hands both to Post, which joins the endpoint
 * onto HttpServers and the fixed folder. HttpServers is static shared state, so setting it
 * redirects every later call from any caller. Failures do not throw: Post returns an error message
 * string in place of the response body.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace Pelvino
{
   public class ActivePlusPostRequest
   {
      /// <summary>
      /// Base address shared by every request; the setter keeps it ending in a slash so the folder
      /// can be appended directly.
      /// </summary>
      static string httpServers = @"http://attivazioni.example/";
      public static string HttpServers
      {
         get
         {
            return httpServers;
         }
         set
         {
            httpServers = value;
            if (!httpServers.EndsWith("/")) httpServers += "/";
            if (!httpServers.StartsWith(@"http://", StringComparison.InvariantCultureIgnoreCase) && !httpServers.StartsWith(@"https://", StringComparison.InvariantCultureIgnoreCase)) httpServers = @"http://" + httpServers;
         }
      }
      static readonly string urlFolder = @"WSAttivazioni/";
      static readonly string urlAttive=@"Attivo.asmx";
      static readonly string urlAttiveCWord=@"AttivoCW.asmx";
      static readonly string urlPublicKey = @"TableKey.asmx";

      /// <summary>
      /// Operation codes sent as the WS form field; the same codes are used with both activation
      /// endpoints.
      /// </summary>
      public enum eMethod_t
      {
          eAttivaF1 = 30567,
          eCheckF1 = 74326,
          eVersioneF1 = 99375
      }

      /// <summary>
      /// Module positions run from 0 to 6; mpEND takes the next value, 7, which equals the number
      /// of entries before it.
      /// </summary>
      public enum eModulesPositionV1_t
      {
         mpMODATT_AUDIO = 0,          //Audio
         mpMODATT_FINALIZZAZIONE = 1, //Finalizzazione
         mpMODATT_SYNCAUDIO = 2,      //Altri Audiovisivi
         mpMODATT_STENOTIPIA = 3,     //Stenotipia
         mpMODATT_TEMPLATE = 4,	      //Template
         mpMODATT_SYNCAUDVID = 5,     //AudioVideo
         mpMODATT_DIDATTICA = 6,	      //Didattica
         mpEND                        //Marca fine lista
      }

      /// <summary>
      /// Body for the key-table request; each value is URL-encoded so an &amp; or = inside it
      /// cannot split the fields.
      /// </summary>
      static string GetZipStr1F1(string version, string Societa)
      {
         return "ver=" + WebUtility.UrlEncode(version) + "&SOCIETA=" + WebUtility.UrlEncode(Societa);
      }

      /// <summary>
      /// The op code is written as a plain integer and the other fields are URL-encoded; this
      /// overload adds VERSIONE, while the four-argument one leaves it out.
      /// </summary>
      static string GetZipStrF1(int op, string Seriale, string Chiave, string Societa, string Versione)
      {
         return "SERIALESTAZIONE=" + WebUtility.UrlEncode(Seriale) + "&CHIAVE=" + WebUtility.UrlEncode(Chiave) + "&WS=" + op.ToString() + "&SOCIETA=" + WebUtility.UrlEncode(Societa) + "&VERSIONE=" + WebUtility.UrlEncode(Versione);
      }

      static string GetZipStrF1(int op, string Seriale, string Chiave, string Societa)
      {
         return "SERIALESTAZIONE=" + WebUtility.UrlEncode(Seriale) + "&CHIAVE=" + WebUtility.UrlEncode(Chiave) + "&WS=" + op.ToString() + "&SOCIETA=" + WebUtility.UrlEncode(Societa);
      }

      /// <summary>
      /// Sends sPostData as a UTF-8 form body and reads the whole response as UTF-8; ContentLength
      /// is the byte count, not the character count, so non-ASCII text is measured correctly.
      /// </summary>
      static string Post(string urlPostData, string sPostData)
      {
         Stream sStreamWrite = null;
         string sResult = null;
         string sDescrizione = null;
         WebResponse sWebResp = null;
         StreamReader sReadStream = null;
         try
         {
            WebRequest sWebReq = WebRequest.Create(HttpServers + urlFolder + urlPostData);
            
            byte[] sData = Encoding.UTF8.GetBytes(sPostData);
            sWebReq.Method = "POST";
            sWebReq.ContentType = "application/x-www-form-urlencoded";
            sWebReq.ContentLength = sData.Length;
            sStreamWrite = sWebReq.GetRequestStream();
            sStreamWrite.Write(sData, 0, sData.Length);
            sStreamWrite.Close();
            sWebResp = sWebReq.GetResponse();
            sDescrizione = ((HttpWebResponse)sWebResp).StatusDescription;
            // The response stream reuses sStreamWrite, so the finally block closes whichever
            // stream it held last.
            sStreamWrite = sWebResp.GetResponseStream();
            sReadStream = new StreamReader(sStreamWrite, Encoding.UTF8);
            sResult = sReadStream.ReadToEnd();
         }
         catch (Exception ex)
         {
            // Any exception ends here, including a non-success HTTP status raised by GetResponse.
            // The returned text is the status description if one was read, then the error prefix
            // and the exception message, and callers receive it as an ordinary string.
            if (sDescrizione == null) sDescrizione = string.Empty;
            sDescrizione += @"Attenzione: Errore in collegamento. " + ex.Message;
            return sDescrizione;
         }
         finally
         {
            // The reader is closed before the stream it wraps, and the response is closed last;
            // any of them that was never created is skipped.
            if (sReadStream != null) sReadStream.Close();
            if (sStreamWrite != null) sStreamWrite.Close();
            if (sWebResp != null) sWebResp.Close();
         }
         return sResult;
      }

      public static string GetPublicKey(string version, string societa)
      {
          return Post(urlPublicKey, GetZipStr1F1(version, societa));
      }
      
      public static string QueryAttivaFinalizzatore(string seriale, string chiave, string societa, string versione)
      {
         return Post(urlAttive, GetZipStrF1((int)eMethod_t.eAttivaF1, seriale, chiave, societa, versione));
      }
      
      public static string CheckFinalizzatore(string seriale, string chiave, string societa)
      {
         return Post(urlAttive, GetZipStrF1((int)eMethod_t.eCheckF1, seriale, chiave, societa));
      }

      /// <summary>
      /// Version queries send the fixed literals V1 and sPostData as serial and key, and no
      /// VERSIONE field.
      /// </summary>
      public static string VersioneFinalizzatore(string societa)
      {
         return Post(urlAttive, GetZipStrF1((int)eMethod_t.eVersioneF1, "V1", "sPostData", societa));
      }

      /// <summary>
      /// The CWord methods mirror the three above with the same op codes but post to AttivoCW.asmx.
      /// </summary>
      public static string QueryAttivaCWord(string seriale, string chiave, string soceta, string versione)
      {
         return Post(urlAttiveCWord, GetZipStrF1((int)eMethod_t.eAttivaF1, seriale, chiave, soceta, versione));
      }

      public static string CheckCWord(string seriale, string chiave, string soceta)
      {
         return Post( urlAttiveCWord, GetZipStrF1((int)eMethod_t.eCheckF1, seriale, chiave, soceta));
      }

      public static string VersioneCWord(string soceta)
      {
         return Post(urlAttiveCWord, GetZipStrF1((int)eMethod_t.eVersioneF1, "V1", "sPostData", soceta));
      }
   }
}
