/*
 * Writes timestamped log lines to System.Diagnostics.Trace, each with a level tag and a source
 * name taken from the caller's file. The four public methods differ only in the tag. The compiler
 * fills callerSourceFilePath through CallerFilePath, so callers pass only the message.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Valtabex.Core.ValtabexCoreLog
{
    public static class CoreLog
    {
        public static void Information(
            string information,
            [CallerFilePath] string callerSourceFilePath = "")
        {
            LogTrace(information, "Information", GetSource(callerSourceFilePath));
        }

        public static void Debug(
            string debug,
            [CallerFilePath] string callerSourceFilePath = "")
        {
            LogTrace(debug, "Debug", GetSource(callerSourceFilePath));
        }

        public static void Error(
            string error,
            [CallerFilePath] string callerSourceFilePath = "")
        {
            LogTrace(error, "Error", GetSource(callerSourceFilePath));
        }

        public static void Warning(
            string warning,
            [CallerFilePath] string callerSourceFilePath = "")
        {
            LogTrace(warning, "Warning", GetSource(callerSourceFilePath));
        }

        /// <summary>
        /// Takes the text between the last backslash and the last ".cs", so C:\src\Foo.cs gives
        /// "Core.Foo". If either marker is missing, or ".cs" does not come at least two characters
        /// after the backslash, it returns just "Core.".
        /// </summary>
        private static string GetSource(string callerSourcePath)
        {
            var startLettersLocation = callerSourcePath.LastIndexOf("\\", StringComparison.Ordinal);
            var endLettersLocation = callerSourcePath.LastIndexOf(".cs", StringComparison.Ordinal);
            var lengthOfDifferenceBetweenStartAndEnd = endLettersLocation - startLettersLocation;
            if (startLettersLocation < 0 || endLettersLocation < 0 || lengthOfDifferenceBetweenStartAndEnd < 2)
            {
                startLettersLocation = 0;
                endLettersLocation = 0;
            }
            else
            {
                startLettersLocation++;
            }

            return "Core." + callerSourcePath.Substring(startLettersLocation, endLettersLocation - startLettersLocation);
        }

        private static void LogTrace(string log, string tag, string source)
        {
            // DateTime.Now gives local time, formatted by the current culture.
            Trace.WriteLine($"{DateTime.Now} {source} {tag}: {log}");
        }
    }
}
