/*
 * Mutable event arguments pairing a Test with its TestResult.
 */
using Workbench.Model;
using System;

namespace Workbench.Events
{
    public class TestEventArgs : EventArgs
    {
        private Test testData;
        private TestResult result;

        public Test TestData
        {
            get { return testData; }
            set { testData = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can read or set the result.
        /// </summary>
        internal TestResult Result
        {
            get { return result; }
            set { result = value; }
        }
    }
}
