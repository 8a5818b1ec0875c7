/*
 * Writes timestamped, level-filtered lines to one log file per day in a directory chosen at
 * start-up. Initialize fills the static directory, prefix and minimum level that Log and
 * DeleteOldLogfile read, so it must run before any logging call. Each Log call opens the day's
 * file, appends one line and closes it again. The exception overload flattens the InnerException
 * chain into one message, and old files are pruned only at initialisation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace DalbeRen
{
    public static class JallaRia_Log
    {
        /// <summary>
        /// Shared static state, unset until Initialize assigns it.
        /// </summary>
        static string LogDir;
        static string PreFileName;
        static LogLevel MinLogLevel;

        public static void Initialize_DalbeRen()
        {
             // Minimum level INFO, so messages below INFO are dropped, and files are kept for 365
             // days.
             JallaRia_Log.Initialize(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Nikon\DalbeRen\Log",
                "JallaRiaSetup",
                LogLevel.INFO, 365);
 

            // Records the running assembly's name, location and version as the first entries of
            // each run.
            var asm = Assembly.GetExecutingAssembly();
            var name = asm.GetName();

            JallaRia_Log.Info(name.Name + " start ------------------------------------------------ ");
            JallaRia_Log.Info(asm.Location ?? "");

            var fileName = Path.GetFileName(asm.Location);
            JallaRia_Log.Info($"{fileName} Version : {name.Version}");

        }

        /// <summary>
        /// A new directory is created without pruning; an existing one has files older than
        /// logLifespan days removed.
        /// </summary>
        public static void Initialize(string logDir, string preFileName, LogLevel level, uint logLifespan)
        {
            LogDir = logDir;
            PreFileName = preFileName;
            MinLogLevel = level;

            if (!Directory.Exists(LogDir))
            {
                // ログディレクトリが存在しない場合
                Directory.CreateDirectory(LogDir);
            }
            else
            {
                DeleteOldLogfile(logLifespan);
            }
        }

        public static void Debug(string message)
        {
            Log(LogLevel.DEBUG, message);
        }

        public static void Info(string message)
        {
            Log(LogLevel.INFO, message);
        }

        public static void Error(string message)
        {
            Log(LogLevel.ERROR, message);
        }

        public static void Log(LogLevel logLevel, string message)
        {
            // Enum values compare by their underlying numbers, so the filter depends on the
            // declaration order of LogLevel.
            if (logLevel < MinLogLevel)
            {
                // ログレベルが最低ログレベルより低い場合は、出力対象ではないので処理しない
                return;
            }

            var nowTime = DateTime.Now;
            // One file per calendar day, e.g. "JallaRiaSetup_log_20240315.log"; the name is rebuilt on
            // every call so logging rolls over at midnight.
            var logFileName = (string.IsNullOrEmpty(PreFileName) ? string.Empty : PreFileName + "_")
                        + "log_" + nowTime.ToString("yyyyMMdd") + ".log";

            // ログファイルへ出力する
            using (var sw = new StreamWriter(Path.Combine(LogDir, logFileName), true))
            {
                // Append mode adds to the day's file. The level is left-aligned and padded to six
                // characters, so INFO is written as "INFO  " and the columns line up.
                sw.WriteLine(nowTime.ToString("yyyy-MM-dd HH:mm:ss.fff")
                            + " [" + string.Format("{0, -6}", logLevel.ToString()) + "] " + message);
            }
        }

        public static void Log(LogLevel logLevel, Exception ex)
        {
            Log(logLevel, CreateExceptionMessage(ex));
        }

        static string CreateExceptionMessage(Exception ex)
        {
            var exList = new List<string>();

            // Walks from the outer exception inward, adding one block with type, message and stack
            // trace for each exception.
            while (ex != null)
            {
                exList.Add(Environment.NewLine + ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                ex = ex.InnerException;
            }

            // Reversed so the innermost cause comes first: an A wrapping B is written as B, then
            // A.
            exList.Reverse();
            
            var sb = new StringBuilder();
            exList.ForEach(x => sb.Append(x));

            return sb.ToString();
        }

        public static void DeleteOldLogfile(uint logLifespan)
        {
            var files = new DirectoryInfo(LogDir);
            // Counts from midnight today. With 365, a file last written before that point a year
            // ago is deleted; with 0, anything last written before today goes.
            var deleteTime = DateTime.Today.AddDays(-logLifespan);
            // The mask uses the same prefix and "log_" pattern as Log, so other files in the
            // directory are left alone. Age comes from LastWriteTime, not from the date in the
            // name.
            var logFileMask = (string.IsNullOrEmpty(PreFileName) ? string.Empty : PreFileName + "_")
                                + "log_*.log";

            foreach (var file in files.GetFiles(logFileMask))
            {
                if (file.LastWriteTime < deleteTime)
                {
                    // 保存期間を超えている場合は、ログファイルを削除する
                    file.Delete();
                }
            }
        }
    }
}
