// Stand-in for the activation server that Pelvino.ActivePlusPostRequest posts to
// (…/WSAttivazioni/Attivo.asmx, AttivoCW.asmx, TableKey.asmx, form-urlencoded, plain text reply).
// A licence server stand-in: it reads and checks every query and always answers with a refusal,
// never with an activation, a key or a version.
// Uso: mono ActivationServer.exe [http://127.0.0.1:8090/]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ActivationServer
{
   public class ServerAttivazioni
   {
      static readonly string[] pagine = { "Attivo.asmx", "AttivoCW.asmx", "TableKey.asmx" };
      static readonly Dictionary<string, string> operazioni = new Dictionary<string, string>
      {
         { "30567", "attivazione" }, { "74326", "verifica" }, { "99375", "versione" }
      };

      readonly HttpListener listener = new HttpListener();

      public ServerAttivazioni(string url)
      {
         listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
      }

      public void Start()
      {
         listener.Start();
         new Thread(Ciclo) { IsBackground = true }.Start();
      }

      public void Stop()
      {
         listener.Close();
      }

      void Ciclo()
      {
         while (true)
         {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); }
            catch { return; }
            try { Rispondi(ctx); }
            catch { }
            finally { ctx.Response.Close(); }
         }
      }

      // Il testo del rifiuto riporta il servizio, l'operazione e i campi ricevuti (decodificati).
      static void Rispondi(HttpListenerContext ctx)
      {
         string pagina = Array.Find(pagine, p => string.Equals(ctx.Request.Url.AbsolutePath, "/WSAttivazioni/" + p, StringComparison.OrdinalIgnoreCase));
         if (pagina == null) { ctx.Response.StatusCode = 404; return; }
         if (ctx.Request.HttpMethod != "POST") { ctx.Response.StatusCode = 405; return; }

         string corpo;
         using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) corpo = sr.ReadToEnd();
         List<string> campi = new List<string>();
         Dictionary<string, string> valori = new Dictionary<string, string>();
         foreach (string coppia in corpo.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
         {
            string[] kv = coppia.Split(new[] { '=' }, 2);
            string k = WebUtility.UrlDecode(kv[0]), v = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty;
            valori[k] = v;
            campi.Add(k + "=" + v);
         }

         string operazione;
         string[] richiesti;
         if (pagina == "TableKey.asmx")
         {
            operazione = "chiave pubblica";
            richiesti = new[] { "ver", "SOCIETA" };
         }
         else
         {
            if (!valori.ContainsKey("WS") || !operazioni.TryGetValue(valori["WS"], out operazione)) { ctx.Response.StatusCode = 400; return; }
            richiesti = operazione == "attivazione" ? new[] { "SERIALESTAZIONE", "CHIAVE", "SOCIETA", "VERSIONE" } : new[] { "SERIALESTAZIONE", "CHIAVE", "SOCIETA" };
         }
         if (!Array.TrueForAll(richiesti, valori.ContainsKey)) { ctx.Response.StatusCode = 400; return; }

         byte[] risposta = Encoding.UTF8.GetBytes("Attenzione: richiesta di " + operazione + " rifiutata (" + pagina + "; " + string.Join("; ", campi) + ")");
         ctx.Response.ContentType = "text/plain; charset=utf-8";
         ctx.Response.ContentLength64 = risposta.Length;
         ctx.Response.OutputStream.Write(risposta, 0, risposta.Length);
      }

      static void Main(string[] args)
      {
         string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
         new ServerAttivazioni(url).Start();
         Console.WriteLine("Server attivazioni (rifiuta sempre) in ascolto su " + url);
         Thread.Sleep(Timeout.Infinite);
      }
   }
}
