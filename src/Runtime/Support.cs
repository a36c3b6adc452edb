using System;
using System.Net;

namespace A
{
    // Readable names under which the older, hand-renamed files (QB.SyncMethods.cs, QB.Initialize.cs, Password.cs) call
    // the obfuscator's error reporter QE and its exception text.
    internal static class Main_CS
    {
        internal static void DetectPreRelease(Exception exception, params object[] locals)
        {
            QE.A(exception, locals);
        }
    }

    internal static class ErrorLog
    {
        internal static void Write(Exception exception, object[] locals)
        {
            QE.A(exception, locals);
        }
    }

    internal static class Logging
    {
        internal static string getErrorLogMsg(Exception exception)
        {
            return exception.Message;
        }
    }

    internal static class ExceptionText
    {
        internal static string Walk(this Exception exception)
        {
            return exception.Message;
        }
    }

    internal static class ProxySettings
    {
        internal static IWebProxy Proxy => WebRequest.DefaultWebProxy;
    }
}
