using System;
using System.Windows.Forms;

static class Program
{
    /// <summary>
    /// Senza verbo apre il visualizzatore; ogni altra parte parte dal suo verbo.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        switch (args.Length > 0 ? args[0] : string.Empty)
        {
            default:
                Application.Run(new MediaDocumentForm(args));
                break;
        }
    }
}
