/*
 * Runs IronPython code fragments one after another in a shared engine and scope, collecting what
 * the scripts print and reporting either that output or the first error in a ScriptEventArgs. The
 * same result is also raised through ScriptExecutionEnded. The one-argument overload builds a new
 * environment through CreateScriptEnvironment for each call. That environment loads the message
 * assembly, extends the module search path, exposes the main window controller's connection and
 * message factory as script globals, and redirects output into a memory stream. The constructor
 * only reads the embedded startup script into envStartupSource for callers to use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using IronPython.Hosting;
using IronPython.Runtime;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting.Hosting.Providers;
using Serilog;
using Workbench.Controllers;
using Workbench.Events;

namespace Workbench.Core
{
    public class ScriptManager
    {
        /// <summary>
        /// Holds the text of the embedded startup script, and stays null if loading failed, because
        /// LoadStartupScript only logs its errors.
        /// </summary>
        public string envStartupSource;
        /// <summary>
        /// Raised at the end of every call to the four-argument overload, on success or failure. It
        /// is not raised when environment setup throws in the one-argument overload.
        /// </summary>
        internal event ScriptEventArgs.ScriptEventHandler ScriptExecutionEnded;
        public ScriptManager()
        {
            LoadStartupScript();
        }

        /// <summary>
        /// All fragments share the scope, so names defined by an earlier fragment are visible to
        /// later ones. They run in the dictionary's enumeration order, and entries with a null
        /// value are skipped.
        /// </summary>
        public ScriptEventArgs ExecutePythonScript(IDictionary<string, string> code, ScriptEngine engine, ScriptScope scope, MemoryStream ostream)
        {
            Log.Logger.Debug("ScriptManager: ExecutePythonScript() started.");

            ScriptEventArgs result = new ScriptEventArgs();

            foreach (KeyValuePair<string, string> codePart in code)
            {
                try
                {
                    if (codePart.Value != null)
                    {
                        var source = engine.CreateScriptSourceFromString(codePart.Value);
                        source.Execute(scope);
                        // Reads the whole stream each time, so the result after a fragment
                        // includes output from every earlier fragment, decoded with the system
                        // default encoding.
                        result.Result = System.Text.Encoding.Default.GetString(ostream.ToArray());
                    }
                }
                catch (SyntaxErrorException ex)
                {
                    Exception exception = new Exception(string.Format("{0} in {1} script on line {2} column {3}", ex.Message, codePart.Key, ex.Line, ex.Column), ex);
                    result.Exception = exception;
                    break;
                }
                catch (Exception ex)
                {
                    Log.Logger.Error("ScriptManager: ExecutePythonScript() threw exception '" + ex.Message + "'");
                    // Uses the engine's Python-style formatting of the error as the message and
                    // keeps the original error as the inner exception.
                    Exception exception = new Exception(engine.GetService<ExceptionOperations>().FormatException(ex), ex);
                    result.Exception = exception;
                    break;
                }
            }

            OnScriptExecutionEnded(result);
            Log.Logger.Debug("ScriptManager: ExecutePythonScript() ended.");
            return result;
        }
       
        /// <summary>
        /// Each call gets a fresh engine and scope, so no script state carries over between calls.
        /// Setup failures are returned in the result rather than thrown.
        /// </summary>
        public ScriptEventArgs ExecutePythonScript(IDictionary<string, string> code)
        {
            try
            {
                ScriptEngine engine;
                ScriptScope scope;
                MemoryStream outputStream;
                CreateScriptEnvironment(out engine, out scope, out outputStream);
                return this.ExecutePythonScript(code, engine, scope, outputStream);
            }
            catch (Exception ex)
            {
                Log.Logger.Error("ScriptManager: ExecutePythonScript() threw an exception '" + ex.Message + "'. \n Exception stack trace: \n  " + ex.StackTrace);
                return new ScriptEventArgs() { Exception = ex };
            }
        }

        public void CreateScriptEnvironment(out ScriptEngine engine, out ScriptScope scope, out MemoryStream outputStream)
        {
            Log.Logger.Debug("ScriptManager: CreateScriptEnvironment() started.");
            engine = Python.CreateEngine();

            string DLLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Valtabex.Message.dll";
            Log.Logger.Debug("ScriptManager: messageLibPath=" + DLLPath);
            // LoadFile needs an absolute path, hence the directory of the executing assembly.
            // Loading it into the runtime lets scripts import its namespaces.
            var messageAssembly = Assembly.LoadFile(DLLPath);
            engine.Runtime.LoadAssembly(messageAssembly);
            
            var paths = engine.GetSearchPaths();
            paths.Add(@"C:\Python27\Lib");
            paths.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Guldmann\" + ProfileExtensions.GetTitle() + @"\IronPythonLibs");
            engine.SetSearchPaths(paths);
            Log.Logger.Debug(string.Format("ScriptManager: Python search path: {0}", paths));
            scope = engine.CreateScope();
            // Requires WBMainWindowController.Instance and its Connection to exist already,
            // otherwise setup throws.
            scope.SetVariable("Connection", WBMainWindowController.Instance.Connection);
            scope.SetVariable("MessageFactory", WBMainWindowController.Instance.Connection.MessageFactory);

            outputStream = new MemoryStream();
            StreamWriter writer = new StreamWriter(outputStream);
            // Sends script output into the memory stream that ExecutePythonScript decodes into the
            // result.
            engine.Runtime.IO.SetOutput(outputStream, writer);

            // Empties sys.path_hooks in this engine's system state, so no path hook takes part in
            // resolving imports.
            var pythonContext = HostingHelpers.GetLanguageContext(engine) as PythonContext;
            (pythonContext.SystemState.Get__dict__()["path_hooks"] as PythonList).Clear();
        }

        public void LoadStartupScript()
        {
            var assembly = Assembly.GetExecutingAssembly();
            Stream stream = null;
            try
            {
                var resourceName = "Workbench.Resources.EnvStartupScript.py";
                stream = assembly.GetManifestResourceStream(resourceName);
                // A missing resource throws into this method's own catch, which only logs, leaving
                // envStartupSource unchanged.
                if (stream == null)
                {
                    string message = "Could not find embedded resource at " + resourceName;
                    Log.Logger.Error("TestController: LoadStartupScript() threw exception '" + message + "'");
                    throw new InvalidOperationException(message);
                }
                
                using (StreamReader sr = new StreamReader(stream))
                {
                    envStartupSource = sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("TestController: LoadStartupScript() threw exception '" + ex.Message + "'");
            }
            finally
            {
                if (stream != null)
                {
                    Log.Logger.Debug(string.Format("TestController: LoadStartupScript() disposing of stream {0}", stream));
                    stream.Dispose();
                }
                    
            }
        }

        /// <summary>
        /// Virtual so a subclass can intercept the notification; with no subscribers the call does
        /// nothing.
        /// </summary>
        internal virtual void OnScriptExecutionEnded(ScriptEventArgs e)
        {
            ScriptExecutionEnded?.Invoke(this, e);
        }
    }
}
