/*
 * Carries the outcome of an operation to event handlers: a dictionary of string values and an
 * exception. The constructor stores both references as given, so either may be null, and the
 * properties return them without copying.
 */
namespace JustSyncArmA
{
    using System;
    using System.Collections.Generic;

    internal class ResultEventArgs : EventArgs
    {
        internal Dictionary<string, string> values;
        internal Exception error;

        internal ResultEventArgs(Dictionary<string, string> values, Exception error)
        {
            this.values = values;
            this.error = error;
        }

        public Dictionary<string, string> Values
        {
            get
            {
                return this.values;
            }
        }

        public Exception Error
        {
            get
            {
                return this.error;
            }
        }
    }
}
