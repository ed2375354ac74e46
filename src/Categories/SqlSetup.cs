/*
 * Installs SQL Server Express in stages and restores a database backup into it. InstallMediaAsync
 * runs a setup program from a folder under ProgramPfad and checks that it left a same-named copy
 * in MediaFolder. InstallSqlSetupAsync runs that copy to fill SqlSetupFolder, and RunSetupAsync
 * runs the installer found there and then tries one connection. The static folder properties carry
 * paths from one step to the next, so ProgramPfad must be set first and the three methods called
 * in that order. Each external program starts hidden through the shell and is awaited on a
 * thread-pool thread. InstallMediaAsync, InstallSqlSetupAsync, RunSetupAsync and
 * RestoreDatabaseAsync show message boxes for the failures they detect, while StartInstanceAsync
 * and LaunchScriptAsync let exceptions reach the awaiting caller.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Resources;


namespace App.Categories
{
    internal class SqlSetup
    {

        /// <summary>
        /// Base folder shared by every step. Path.Combine throws ArgumentNullException if it is
        /// still null when InstallMediaAsync or RunSetupAsync runs, and RestoreDatabaseAsync uses
        /// it as a fallback target folder.
        /// </summary>
        public static string ProgramPfad { get; set; }
        /// <summary>
        /// Set by InstallMediaAsync and read by InstallSqlSetupAsync, so calling the second method
        /// first combines with null and throws before its try block.
        /// </summary>
        static string InstallFolder { get; set; }
        static string MediaFolder { get; set; }
        /// <summary>
        /// Set by InstallSqlSetupAsync and needed by RunSetupAsync to locate the installer.
        /// </summary>
        static string SqlSetupFolder { get; set; }
    
        /// <summary>
        /// Returns true only when the same-named setup file exists in MediaFolder after the process
        /// ends. The exit code is not read, so file presence alone decides success.
        /// </summary>
        public static async Task<bool> InstallMediaAsync()
        {
            // 1. Verzeichnis
            InstallFolder = Path.Combine(ProgramPfad, StringTable.StringEntry152());
            string sqlSetupSrc = Path.Combine(InstallFolder, StringTable.StringEntry162());
            MediaFolder = Path.Combine(InstallFolder, StringTable.StringEntry163());
            // CreateDirectory does nothing if the folder already exists. It sits outside the try,
            // so an I/O error here reaches the caller instead of the error box.
            Directory.CreateDirectory(MediaFolder);

            try
            {
                // UseShellExecute must be true for Verb to take effect.
                var startInfo = new ProcessStartInfo
                {
                    FileName = sqlSetupSrc,
                    Arguments = StringTable.StringEntry164() + MediaFolder + StringTable.StringEntry165(),
                    UseShellExecute = true,
                    Verb = StringTable.StringEntry46(),        // als Admin starten
                    WindowStyle = ProcessWindowStyle.Hidden
                };

                await Task.Run(() =>
                {
                    using (Process process = Process.Start(startInfo))
                    {
                        // Process.Start can return null when the shell hands the request to an
                        // existing process. The null check then skips the wait and goes straight
                        // to the file check.
                        process?.WaitForExit();
                    }
                });

                string sqlSetupDest = Path.Combine(MediaFolder, StringTable.StringEntry162());
                if (File.Exists(sqlSetupDest))
                {
                    return true;
                }
            }
            catch
            {

            }
            // Reached both after an exception swallowed by the empty catch and when the expected
            // file is missing, so both failures produce the same message and return false.
            MessageBox.Show(StringTable.StringEntry166() + InstallFolder + StringTable.StringEntry167(), StringTable.StringEntry168(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            
        }
        
   
        /// <summary>
        /// Runs the setup copy from MediaFolder with arguments that embed SqlSetupFolder. It
        /// returns true only if the file named by StringEntry172 appears in that folder afterwards.
        /// </summary>
        public static async Task<bool> InstallSqlSetupAsync()
        {
            // 1. Quell-SETUP.EXE
            string sqlSetupSrc = Path.Combine(MediaFolder, StringTable.StringEntry162());
            SqlSetupFolder = Path.Combine(InstallFolder, StringTable.StringEntry169());

            // Zielordner anlegen
            Directory.CreateDirectory(SqlSetupFolder);

            try
            {
                // SQL-Setup im Silent-Modus starten
                var startInfo = new ProcessStartInfo
                {
                    FileName = sqlSetupSrc,
                    Arguments = StringTable.StringEntry170() +  SqlSetupFolder + StringTable.StringEntry171(),
                    UseShellExecute = true,
                    Verb = StringTable.StringEntry46(),        // als Admin starten
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                await Task.Run(() =>
                {
                    using (Process process = Process.Start(startInfo))
                    {
                        process?.WaitForExit();
                    }
                });

                string sqlSetupDest = Path.Combine(SqlSetupFolder, StringTable.StringEntry172());
                if (File.Exists(sqlSetupDest))
                {
                    return true;
                }
            }
            catch
            {

            }
            // Shared failure path for a swallowed exception and for a missing result file.
            MessageBox.Show(StringTable.StringEntry173(), StringTable.StringEntry168(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;

       }
        
        
        
        
        // ============================================================
        // SQL-Express-Setup starten und auf das Ende warten
        // ============================================================
        public static async Task<bool> RunSetupAsync()
        {
            // When SqlSetupFolder is absolute, as it is when ProgramPfad is absolute, Path.Combine
            // drops ProgramPfad and the path starts at SqlSetupFolder.
            string setupExe = Path.Combine(ProgramPfad, SqlSetupFolder, StringTable.StringEntry174());
            if (string.IsNullOrEmpty(setupExe) || !File.Exists(setupExe))
            {
                MessageBox.Show(StringTable.StringEntry175(),
                                StringTable.StringEntry135(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
            // Both locals are written inside the Task.Run lambda and read after the await.
            // exitCode stays -1 if the process never starts or an exception occurs, so the 3010
            // text is then not chosen.
            bool succeeded = false;
            int exitCode = -1;

            // --- Hintergrund-Task: SQL Express über Setup.exe installieren ---
            await Task.Run(() =>
            {
                try
                {
                    // Builds the current Windows account from the domain and user name, joined by
                    // StringEntry129, and passes it to the installer through the argument
                    // template.
                    string userToAdd = Environment.UserDomainName + StringTable.StringEntry129() + Environment.UserName;
                    string installArgs = StringTable.StringEntry130() + userToAdd + StringTable.StringEntry131();

                    var startInfo = new ProcessStartInfo
                    {
                        FileName = setupExe,
                        Arguments = installArgs,
                        UseShellExecute = true,
                        Verb = StringTable.StringEntry46(),                   // als Administrator
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    };

                    using (Process process = Process.Start(startInfo))
                    {
                        if (process == null)
                        {
                            MessageBox.Show(StringTable.StringEntry132() + userToAdd + StringTable.StringEntry133() + setupExe + StringTable.StringEntry134() + installArgs,
                                                                   StringTable.StringEntry135());
                             succeeded = false;
                        }
                        else
                        {
                            process.WaitForExit();
                            // Exit code 3010 counts as success, the same as 0. Any other code,
                            // including the -1 default, leaves succeeded false.
                            succeeded = process.ExitCode == 0 || process.ExitCode == 3010; // 3010 = Neustart erforderlich




                            exitCode = process.ExitCode;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are only reported here. succeeded keeps its false value, so the
                    // code after the await treats the run as failed.
                    MessageBox.Show(StringTable.StringEntry136() + ex.Message);
                    
                }
                

            });
            // Always shown, even on failure. The reboot wording is chosen only when exitCode is
            // exactly 3010.
            MessageBox.Show(StringTable.StringEntry176() + (succeeded ? StringTable.StringEntry178() : StringTable.StringEntry177()) + StringTable.StringEntry179() + (exitCode != 3010 ? StringTable.StringEntry0() : StringTable.StringEntry180()));
            // Short-circuit evaluation means the connection test runs only after a successful
            // install. A failed connection shows a second error but does not change the returned
            // value.
            if (!succeeded || !await WaitForConnectionAsync(StringTable.StringEntry181()))
            {
                   MessageBox.Show(StringTable.StringEntry182(), StringTable.StringEntry183(), 
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
            }
            return succeeded;
        }
        
        
        /// <summary>
        /// Makes a single attempt to open a connection with no retry or delay. Any exception,
        /// including a bad connection string, becomes false.
        /// </summary>
        public static async Task<bool> WaitForConnectionAsync(string instanceName)
            {
                return await Task.Run(() =>
                {
                    try
                    {
                        string cs = StringTable.StringEntry137() + instanceName + StringTable.StringEntry138();
                        using (SqlConnection conn = new SqlConnection(cs))
                        {
                            conn.Open();
                            return true; // SQL Server ist reagierbar
                        }
                    }
                    catch
                    {
                        return false; // noch nicht bereit oder Dienst noch nicht gestartet
                    }
                });
            }

        
        /// <summary>
        /// Inserts instanceName twice into a command string and runs it through the program named
        /// by StringEntry155. Exceptions, and a null Process from Start, surface when the returned
        /// task is awaited.
        /// </summary>
        public static async Task StartInstanceAsync(string instanceName)
            {
                await Task.Run(() =>
                {
                    string cmd = StringTable.StringEntry158() + instanceName + StringTable.StringEntry159() + instanceName + StringTable.StringEntry160();
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = StringTable.StringEntry155(),
                        Arguments = StringTable.StringEntry161() + cmd + StringTable.StringEntry157(),
                        UseShellExecute = true,
                        Verb = StringTable.StringEntry46(),
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    using (Process process = Process.Start(startInfo))
                    {
                        process.WaitForExit();
                    }
                });
            }
            
        /// <summary>
        /// Legt die Skriptdatei im Setup-Ordner an, falls sie noch fehlt, und führt sie als Administrator aus.
        /// </summary>
        public static async Task LaunchScriptAsync(string programPath)
        {
            await Task.Run(() =>
            {
                // Uses programPath, not ProgramPfad, so this method does not depend on the static
                // state.
                string path = Path.Combine(programPath, StringTable.StringEntry152(), StringTable.StringEntry153());
                // An existing file is left untouched, so edits to it survive later calls, and the
                // embedded content is written only on first use.
                if (!File.Exists(path))
                {
                    string iniContent = StringTable.StringEntry154();
                    File.WriteAllText(path, iniContent);
                }

                var startInfo = new ProcessStartInfo
                {
                    FileName = StringTable.StringEntry155(),
                    Arguments = StringTable.StringEntry156() + path + StringTable.StringEntry157(),
                    UseShellExecute = true,
                    Verb = StringTable.StringEntry46(),        // als Admin starten
                    WindowStyle = ProcessWindowStyle.Hidden
                };

                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                }
            });
        }

        /// <summary>
        /// Wartet, bis der SQL Server (mit gestartetem Serverdienst) reagierbar wird, max. timeoutSeconds Sekunden.
        /// </summary>
        static async Task<bool> IsSqlEngineRunning(string instanceName, int timeoutSeconds = 60)
        {
            string cs = StringTable.StringEntry137() + instanceName + StringTable.StringEntry138();
            for (int waited = 0; waited < timeoutSeconds; waited += 5)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(cs))
                    {
                        await conn.OpenAsync();
                        return true; // SQL Server ist reagierbar
                    }
                }
                catch
                {
                }

                await Task.Delay(5000);
            }

            // One final attempt uses a different connection string suffix, StringEntry189, after
            // the loop runs out. Its result decides the return value.
            try
            {
                cs = StringTable.StringEntry137() + instanceName + StringTable.StringEntry189();
                using (SqlConnection conn = new SqlConnection(cs))
                {
                    await conn.OpenAsync();
                    return true; // SQL Server ist reagierbar
                }
            }
            catch
            {
                return false; // noch nicht bereit oder Dienst noch nicht gestartet
            }
        }

        /// <summary>
        /// Spielt ein mitgeliefertes Backup ein und verschiebt das Daten- und Log-File.
        /// Ermittelt die internen Namen automatisch aus der Backup-Datei.
        /// </summary>
        public static async Task RestoreDatabaseAsync(string connectionString, string bakFilePath)
        {
            // A missing backup shows a warning and returns without touching the server.
            if (!File.Exists(bakFilePath))
            {
                MessageBox.Show(StringTable.StringEntry186() + bakFilePath + StringTable.StringEntry187(), StringTable.StringEntry188(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                // The boolean result is not checked, so this call only delays the restore by up to
                // about a minute. The restore is attempted either way.
                await IsSqlEngineRunning(StringTable.StringEntry181());

                await Task.Run(() =>
                {
                    // 1) Zielordner-Pfade bestimmen (aus bakFilePath-Ordner ableiten oder ProgramPfad nutzen)
                    string targetDir = Path.GetDirectoryName(bakFilePath);
                    // GetDirectoryName returns an empty string for a bare file name and null for a
                    // root path. Both cases fall back to ProgramPfad.
                    if (string.IsNullOrEmpty(targetDir))
                        targetDir = ProgramPfad;  // Fallback auf eigenen Ordner

                    string mdfPath = Path.Combine(targetDir, StringTable.StringEntry139());
                    string ldfPath = Path.Combine(targetDir, StringTable.StringEntry140());

                    // 2) Logische Namen aus dem Backup auslesen
                    string dataLogicalName = StringTable.StringEntry0(), logLogicalName = StringTable.StringEntry0();
                    // The file-list query and the restore share one open connection on the same
                    // thread-pool thread.
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        conn.Open();
                        // RESTORE FILELISTONLY liefert logische Dateinamen
                        string cmdText = StringTable.StringEntry141() + EscapeSqlLiteral(bakFilePath) + StringTable.StringEntry142();
                        using (SqlCommand cmd = new SqlCommand(cmdText, conn))
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // Spalte "LogicalName" enthält den logischen Namen
                                string logicalName = rdr[StringTable.StringEntry143()].ToString();
                                // Spalte "Type": "D" für Datendatei (MDF), "L" für Log-Datei (LDF)
                                string fileType = rdr[StringTable.StringEntry144()].ToString();
                                // The IsNullOrEmpty checks keep the first data row and the first
                                // log row, so further files of the same type in the backup are
                                // ignored.
                                if (fileType == StringTable.StringEntry145() && string.IsNullOrEmpty(dataLogicalName)) // Datendatei
                                    dataLogicalName = logicalName;
                                else if (fileType == StringTable.StringEntry146() && string.IsNullOrEmpty(logLogicalName)) // Logdatei
                                    logLogicalName = logicalName;
                            }
                        }

                        // 3) Backup einspielen mit MOVE-Klausel für MDF und LDF
                        string restoreSql = StringTable.StringEntry147() + EscapeSqlLiteral(bakFilePath) + StringTable.StringEntry148()
                                            + EscapeSqlLiteral(dataLogicalName) + StringTable.StringEntry149() + EscapeSqlLiteral(mdfPath) + StringTable.StringEntry150()
                                            + EscapeSqlLiteral(logLogicalName) + StringTable.StringEntry149() + EscapeSqlLiteral(ldfPath) + StringTable.StringEntry151();
                        // Every value put into the statement goes through EscapeSqlLiteral because
                        // the text is built by concatenation rather than with parameters.
                        using (SqlCommand cmdRestore = new SqlCommand(restoreSql, conn))
                        {
                            // The SqlCommand default of 30 seconds would otherwise apply.
                            cmdRestore.CommandTimeout = 300; // falls Restore etwas dauert (Sekunden)
                            cmdRestore.ExecuteNonQuery();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors from the engine wait, the file list or the restore end here. They are not
                // rethrown, so the caller cannot tell success from failure.
                MessageBox.Show(StringTable.StringEntry184() + ex.Message, StringTable.StringEntry185(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal, for
        /// example O'Brien becomes O''Brien. A null input returns null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
