/*
 * Mutable event arguments for a script's string result or the exception it raised; both start
 * null.
 */
using System;

namespace Workbench.Events
{
    public class ScriptEventArgs : EventArgs
    {
        private string result;
        private Exception exception;

        /// <summary>
        /// Handler delegate for this argument type, visible only inside the assembly.
        /// </summary>
        internal delegate void ScriptEventHandler (object sender, ScriptEventArgs e);

        public string Result
        {
            get { return result; }
            set { result = value; }
        }

        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }
    }
}
