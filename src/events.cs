/*
 * Carries an operation's outcome to feedback event handlers as a success flag and an exception,
 * set by the constructor and read through properties.
 */
using System;
using System.Windows.Forms;


namespace JustSync {
    /// <summary>Provides various arguments for the feedback event.</summary>
    class feedbackEventArgs : EventArgs {
        internal bool success;
        internal Exception excep;
        /// <summary>
        /// Stores both arguments as given without checks, so ex may be null.
        /// </summary>
        public feedbackEventArgs(bool succ, Exception ex) {
            success = succ;
            excep = ex;
        }
        public bool Success { get { return success; } }
        public Exception Exception { get { return excep; } }
    }
}
