// Error reporters of the obfuscated build. Every call site is `catch (Exception e) { QE.x(e, this, locals...); throw; }`:
// the reporter attaches the instance and the locals to the exception (Data["locals"]) for the error message, and returns.
// The letter only encodes how many values follow the exception (A 1, E 2, B 3, F 4, C 5, G 6, D 7); all share one form.
using System;
using System.Text;

namespace A
{
    internal static class QE
    {
        internal const string LocalsKey = "locals";

        internal static void A(Exception e, params object[] values) { Record(e, values); }
        internal static void B(Exception e, params object[] values) { Record(e, values); }
        internal static void C(Exception e, params object[] values) { Record(e, values); }
        internal static void D(Exception e, params object[] values) { Record(e, values); }
        internal static void E(Exception e, params object[] values) { Record(e, values); }
        internal static void F(Exception e, params object[] values) { Record(e, values); }
        internal static void G(Exception e, params object[] values) { Record(e, values); }

        // Never throws: a throwing reporter would replace the exception the caller rethrows.
        private static void Record(Exception e, object[] values)
        {
            if (e == null)
            {
                return;
            }
            try
            {
                StringBuilder sb = new StringBuilder();
                if (values == null)
                {
                    sb.Append("null");
                }
                else
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(Describe(values[i]));
                    }
                }
                string line = sb.ToString();
                // Each frame the exception passes through adds its own line (innermost first).
                string previous = e.Data[LocalsKey] as string;
                e.Data[LocalsKey] = previous == null ? line : previous + Environment.NewLine + line;
            }
            catch
            {
            }
        }

        private static string Describe(object value)
        {
            if (value == null)
            {
                return "null";
            }
            try
            {
                return value.ToString() ?? "null";
            }
            catch (Exception ex)
            {
                return value.GetType().FullName + " (ToString failed: " + ex.GetType().Name + ")";
            }
        }
    }
}
