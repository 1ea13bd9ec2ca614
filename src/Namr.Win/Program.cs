using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Namr.Common;

namespace Namr.Win
{
    /// <summary>
    /// Entry point: with no path it opens the window empty, with a file it renames that file
    /// without a window, and with anything else it opens the window on that path.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Controllo argomenti
            var args = Environment.GetCommandLineArgs();
            // Viene controllato il numero di argomenti e viene scelto il percorso da passare
            // Se non contiene argomenti viene passato null
            var dirName = args.Length.Equals(0) ? null : (args.Length.Equals(1) ? args[0] : args[1]);
            // Environment.GetCommandLineArgs puts the executable path at index 0, so the user's
            // argument is args[1]; with only one element the executable path itself is tested, and
            // the ".exe" check below sends it to the window.
            if (String.IsNullOrEmpty(dirName))
            {
                // Fa partire Namr senza nessun parametro contenente la cartella
                StartVisual();
            }
            else
            {
                // Controllo se l'argomento passato è un file
                if (File.Exists(dirName))
                {
                    // Controlla se l'argomento è un eseguibile
                    if (dirName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        // fa partire Namr senza la cartella
                        StartVisual();
                    }
                    else
                    {
                        // elabora il file passato come parametro senza interfaccia
                        Namr.Common.NamrFile.Process(dirName);
                    }
                }
                else
                {
                    // parte Namr contenente la cartella
                    StartVisual(dirName);
                }
            }
        }

        /// <summary>
        /// Visual styles and text rendering must be set before Application.Run creates the first
        /// window.
        /// </summary>
        private static void StartVisual(string dirName)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmNamr(dirName));
        }

        private static void StartVisual() => StartVisual(null);
    }
}
