// Proxy classes of the obfuscated build: each one forwards to a single BCL / WinForms / MetroFramework member.
// Only proxies whose signature involves no project type live here; see ProjectProxies.cs for the others.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace A
{
    internal static class AAB { internal static long[] A(int n) { return new long[n]; } }
    internal static class AF { internal static void A(object o) { Monitor.Exit(o); } }
    // Mono's libgdiplus measures through pango and fontconfig, which are not safe from several threads at once
    // (MainWindow.UpdateLayoutTexts measures from eight tasks): one measurement at a time.
    internal static class AH { private static readonly object Lock = new object(); internal static Size A(string text, Font font) { lock (Lock) { return TextRenderer.MeasureText(text, font); } } }
    internal static class AI { internal static string A(string s, int startIndex, int count) { return s.Remove(startIndex, count); } }
    internal static class AQ { internal static void A(Form f, EventHandler h) { f.Load += h; } }
    internal static class AR { internal static void A(Label l, ContentAlignment v) { l.TextAlign = v; } }
    internal static class AS { internal static MetroStyleExtender A(IContainer c) { return new MetroStyleExtender(c); } }
    internal static class AU { internal static int A(TreeNodeCollection c) { return c.Count; } }
    internal static class AV { internal static bool A(string s, string value) { return s.EndsWith(value); } }
    internal static class AW { internal static void A(TreeView t, int v) { t.ImageIndex = v; } }
    internal static class AZ { internal static void A(AppDomain d, ResolveEventHandler h) { d.AssemblyResolve += h; } }

    internal static class BAB { internal static char[] A(int n) { return new char[n]; } }
    internal static class BH { internal static Font A(Control c) { return c.Font; } }
    internal static class BM { internal static long A(ref long v) { return Interlocked.Read(ref v); } }
    internal static class BQ { internal static void A(Form f, FormClosedEventHandler h) { f.FormClosed += h; } }
    internal static class BS { internal static MetroStyleManager A(IContainer c) { return new MetroStyleManager(c); } }
    internal static class BU { internal static TreeNodeCollection A(TreeView t) { return t.Nodes; } }
    internal static class BW { internal static void A(TreeView t, bool v) { t.CheckBoxes = v; } }
    internal static class BZ { internal static AppDomain A() { return AppDomain.CurrentDomain; } }

    internal static class CAB { internal static int A(string[] a) { return a.Length; } }
    internal static class CCB { internal static string A(object o) { return (string)o; } }
    internal static class CF { internal static void A(object o, ref bool lockTaken) { Monitor.Enter(o, ref lockTaken); } }
    internal static class CH { internal static string A(string s, int startIndex, int length) { return s.Substring(startIndex, length); } }
    internal static class CQ { internal static void A(MetroForm f, MetroColorStyle v) { f.Style = v; } }
    internal static class CR { internal static void A(Control c, bool v) { c.AutoSize = v; } }
    internal static class CU { internal static TreeNodeCollection A(TreeNode n) { return n.Nodes; } }
    internal static class CV { internal static void A(Control c, Font v) { c.Font = v; } }
    internal static class CW { internal static Label A() { return new Label(); } }
    internal static class CZ { internal static void A(Hashtable h, object key, object value) { h[key] = value; } }

    internal static class DCB { internal static Assembly A(object o) { return (Assembly)o; } }
    internal static class DG { internal static long A(ref long v) { return Interlocked.Decrement(ref v); } }
    internal static class DH { internal static string A(Control c) { return c.Text; } }
    internal static class DI { internal static string A(string path) { return Path.GetFileName(path); } }
    internal static class DK { internal static string[] A(string path, string pattern, SearchOption option) { return Directory.GetDirectories(path, pattern, option); } }
    internal static class DL { internal static string A(ref DateTime d) { return d.ToString(); } }
    internal static class DQ { internal static void A(MetroForm f, MetroFormShadowType v) { f.ShadowType = v; } }
    internal static class DS { internal static ComponentResourceManager A(Type t) { return new ComponentResourceManager(t); } }
    internal static class DU { internal static TreeNode A(TreeNodeCollection c, int index) { return c[index]; } }
    internal static class DV { internal static Font A(MetroLabelSize size, MetroLabelWeight weight) { return MetroFonts.Label(size, weight); } }
    internal static class DW { internal static ImageList A(IContainer c) { return new ImageList(c); } }
    internal static class DZ { internal static Stream A(Assembly a, string name) { return a.GetManifestResourceStream(name); } }

    internal static class ECB { internal static string A(object o) { return (string)o; } }
    internal static class EF { internal static bool A(string a, string b) { return string.Equals(a, b); } }
    internal static class EH { internal static string A(Exception e) { return e.Message; } }
    internal static class EI { internal static void A(string source, string dest) { File.Move(source, dest); } }
    internal static class EL { internal static DateTime A(FileInfo f) { return f.LastWriteTime; } }
    internal static class EO { internal static void A(Control c, Point v) { c.Location = v; } }
    internal static class ER { internal static void A(MetroProgressBar p, MetroColorStyle v) { p.Style = v; } }
    internal static class ES { internal static Container A() { return new Container(); } }
    internal static class EU { internal static object A(TreeNode n) { return n.Tag; } }
    internal static class EV { internal static void A(ProgressBar p, int v) { p.Maximum = v; } }
    internal static class EW { internal static void A(ProgressBar p, int v) { p.Value = v; } }
    internal static class EY { internal static int A(string s, char c) { return s.IndexOf(c); } }
    internal static class EZ { internal static string[] A(Assembly a) { return a.GetManifestResourceNames(); } }

    internal static class FAB { internal static string[] A(int n) { return new string[n]; } }
    internal static class FCB { internal static IDisposable A(IEnumerator e) { return e as IDisposable; } }
    internal static class FF { internal static bool A(string path) { return File.Exists(path); } }
    internal static class FG { internal static void A(object o) { GC.SuppressFinalize(o); } }
    internal static class FL { internal static DateTime A(FileInfo f) { return f.CreationTime; } }
    internal static class FN { internal static object A() { return new object(); } }
    internal static class FO
    {
        internal static int A(Control c) { return c.Height; }
        internal static int B(Control c) { return c.Height; }
    }
    internal static class FP { internal static Type A(RuntimeTypeHandle h) { return Type.GetTypeFromHandle(h); } }
    internal static class FQ { internal static void A(Control c, Padding v) { c.Padding = v; } }
    internal static class FS { internal static void A(Form f, Size v) { f.Size = v; } }
    internal static class FU { internal static void A(TreeNodeCollection c, int index) { c.RemoveAt(index); } }
    internal static class FV { internal static void A(ProgressBar p, int v) { p.Minimum = v; } }
    internal static class FZ { internal static string A(char[] chars) { return new string(chars); } }

    internal static class GCB { internal static int A(char[] a) { return a.Length; } }
    internal static class GF { internal static string A(string a, string b, string c) { return string.Concat(a, b, c); } }
    internal static class GG { internal static void A(Control c, string v) { c.Text = v; } }
    internal static class GI { internal static DirectoryInfo A(string path) { return Directory.CreateDirectory(path); } }
    internal static class GK { internal static void A(List<string> l, IEnumerable<string> items) { l.AddRange(items); } }
    internal static class GL { internal static void A(IDisposable d) { d.Dispose(); } }
    internal static class GO { internal static int A(ref Size s) { return s.Height; } }
    internal static class GQ
    {
        internal static void A(Control c, string v) { c.Name = v; }
        internal static void B(Control c, string v) { c.Name = v; }
    }
    internal static class GT { internal static void A(Form f, bool v) { f.ControlBox = v; } }
    internal static class GU { internal static void A(TreeView t, TreeNode v) { t.SelectedNode = v; } }
    internal static class GV { internal static void A(TreeNode n, int v) { n.ImageIndex = v; } }
    internal static class GZ { internal static char[] A(string s) { return s.ToCharArray(); } }

    internal static class HF { internal static int A(List<string> l) { return l.Count; } }
    internal static class HG { internal static string A(Assembly a) { return a.Location; } }
    internal static class HI { internal static bool A(string path) { return Directory.Exists(path); } }
    internal static class HN { internal static bool A(string s) { return string.IsNullOrEmpty(s); } }
    internal static class HO { internal static Size A(Form f) { return f.Size; } }
    internal static class HQ { internal static void A(Form f, bool v) { f.MaximizeBox = v; } }
    internal static class HU { internal static void A(TreeNodeCollection c, TreeNode n) { c.Remove(n); } }
    internal static class HV { internal static void A(TreeNode n, bool v) { n.Checked = v; } }
    internal static class HZ { internal static Assembly A(string path) { return Assembly.LoadFrom(path); } }

    internal static class IF { internal static string A(string path) { return File.ReadAllText(path); } }
    internal static class IG { internal static Assembly A() { return Assembly.GetExecutingAssembly(); } }
    internal static class IH { internal static void A(string path, string contents) { File.WriteAllText(path, contents); } }
    internal static class II { internal static long B(FileInfo f) { return f.Length; } }
    internal static class IL { internal static void A(Stream s, byte[] buffer, int offset, int count) { s.Write(buffer, offset, count); } }
    internal static class IM { internal static void A(string path, FileAttributes v) { File.SetAttributes(path, v); } }
    internal static class IO { internal static int A(ref Point p) { return p.X; } }
    internal static class IQ { internal static void A(Form f, Icon v) { f.Icon = v; } }
    internal static class IV { internal static bool A(TreeNode n) { return n.Checked; } }
    internal static class IZ { internal static Assembly A(byte[] raw) { return Assembly.Load(raw); } }

    internal static class JF { internal static string A(string a, string b) { return string.Concat(a, b); } }
    internal static class JG { internal static string A(object o) { return o.ToString(); } }
    internal static class JH { internal static void A(string path) { File.Delete(path); } }
    internal static class JI { internal static FileInfo A(string path) { return new FileInfo(path); } }
    internal static class JM { internal static FileAttributes A(FileInfo f) { return f.Attributes; } }
    internal static class JN { internal static StringBuilder A(StringBuilder sb, int startIndex, int length) { return sb.Remove(startIndex, length); } }
    internal static class JO { internal static Point A(Control c) { return c.Location; } }
    internal static class JQ { internal static object A(ResourceManager r, string name) { return r.GetObject(name); } }
    internal static class JV { internal static int A(TreeNode n) { return n.Level; } }
    internal static class JZ { internal static Assembly A(byte[] raw, byte[] symbols) { return Assembly.Load(raw, symbols); } }

    internal static class KAB { internal static byte[] A(int n) { return new byte[n]; } }
    internal static class KF { internal static string A(List<string> l, int index) { return l[index]; } }
    internal static class KG { internal static Version A(AssemblyName n) { return n.Version; } }
    internal static class KH { internal static void A(List<string> l, int index, string v) { l[index] = v; } }
    internal static class KN { internal static StringBuilder A() { return new StringBuilder(); } }
    internal static class KQ { internal static void A(Control.ControlCollection c, Control v) { c.Add(v); } }
    internal static class KU { internal static void A(TreeNode n, object v) { n.Tag = v; } }
    internal static class KV { internal static TreeViewAction A(TreeViewEventArgs e) { return e.Action; } }
    internal static class KX { internal static string A(ref double d) { return d.ToString(); } }
    internal static class KY { internal static void A(object o) { Monitor.Enter(o); } }
    internal static class KZ { internal static bool A(IEnumerator e) { return e.MoveNext(); } }

    internal static class LAB { internal static int A(byte[] a) { return a.Length; } }
    internal static class LG { internal static AssemblyName A(Assembly a) { return a.GetName(); } }
    internal static class LL { internal static FileStream A(string path, FileMode mode, FileAccess access) { return new FileStream(path, mode, access); } }
    internal static class LQ { internal static Control.ControlCollection A(Control c) { return c.Controls; } }
    internal static class LS { internal static Size A(Control c) { return c.Size; } }
    internal static class LU { internal static TreeNode A(TreeNodeCollection c, string text) { return c.Add(text); } }
    internal static class LV { internal static void A(Control c, Size v) { c.MaximumSize = v; } }
    internal static class LX { internal static double A(Random r) { return r.NextDouble(); } }
    internal static class LZ { internal static object A(Hashtable h, object key) { return h[key]; } }

    internal static class MF { internal static void A(List<string> l, string v) { l.Add(v); } }
    internal static class MG { internal static string A(Environment.SpecialFolder f) { return Environment.GetFolderPath(f); } }
    internal static class MH { internal static void B(Form f, bool v) { f.TopMost = v; } }
    internal static class MJ { internal static string A(params object[] args) { return string.Concat(args); } }
    internal static class MQ { internal static void A(Form f, Size v) { f.ClientSize = v; } }
    internal static class MU { internal static string A(ref int v) { return v.ToString(); } }
    internal static class MV { internal static void A(Control c, Size v) { c.MinimumSize = v; } }
    internal static class MX { internal static void A(RegistryKey k) { k.Close(); } }
    internal static class MZ { internal static object A(IEnumerator e) { return e.Current; } }

    internal static class NF { internal static string[] A(string s, params char[] separator) { return s.Split(separator); } }
    internal static class NG { internal static string A() { return Path.GetTempPath(); } }
    internal static class NJ { internal static void A(string path, bool recursive) { Directory.Delete(path, recursive); } }
    internal static class NP { internal static void A(MetroLabel l, MetroLabelSize v) { l.FontSize = v; } }
    internal static class NR { internal static void A(MetroStyleExtender e, MetroThemeStyle v) { e.Theme = v; } }
    internal static class NT { internal static void A(ComboBox c, int v) { c.DropDownHeight = v; } }
    internal static class NV { internal static int A(ProgressBar p) { return p.Value; } }
    internal static class NX { internal static object A(RegistryKey k, string name) { return k.GetValue(name); } }
    internal static class NZ { internal static IEnumerator A(IEnumerable c) { return c.GetEnumerator(); } }

    internal static class OBB { internal static ImageListStreamer A(object o) { return (ImageListStreamer)o; } }
    internal static class OG { internal static string A(string variable) { return Environment.GetEnvironmentVariable(variable); } }
    internal static class OL { internal static DialogResult A(string text) { return MessageBox.Show(text); } }
    internal static class OO { internal static int A(ref Point p) { return p.Y; } }
    internal static class OQ { internal static void A(ContainerControl c, AutoScaleMode v) { c.AutoScaleMode = v; } }
    internal static class OR { internal static void A(MetroStyleManager m, MetroColorStyle v) { m.Style = v; } }
    internal static class OS { internal static void A(Control c) { c.BringToFront(); } }
    internal static class OU { internal static string A(TreeNode n) { return n.Text; } }
    internal static class OV { internal static string A(TreeNode n) { return n.FullPath; } }
    internal static class OX { internal static string[] A(RegistryKey k) { return k.GetSubKeyNames(); } }
    internal static class OZ { internal static ICollection A(Hashtable h) { return h.Keys; } }

    internal static class PG { internal static ParallelLoopResult A(int fromInclusive, int toExclusive, ParallelOptions options, Action<int> body) { return Parallel.For(fromInclusive, toExclusive, options, body); } }
    internal static class PK { internal static int A(ref int v) { return Interlocked.Increment(ref v); } }
    internal static class PQ { internal static void A(ContainerControl c, SizeF v) { c.AutoScaleDimensions = v; } }
    internal static class PR { internal static void A(MetroStyleManager m, Form owner) { m.Owner = owner; } }
    internal static class PU { internal static TreeNode A(TreeView t) { return t.SelectedNode; } }
    internal static class PV { internal static void A(Control c, EventHandler h) { c.Resize += h; } }
    internal static class PX { internal static void A(Random r, byte[] buffer) { r.NextBytes(buffer); } }
    internal static class PZ { internal static string A(ResolveEventArgs e) { return e.Name; } }

    internal static class QF { internal static bool A(string s, string value, StringComparison comparison) { return s.StartsWith(value, comparison); } }
    internal static class QG { internal static void A(ParallelOptions o, int v) { o.MaxDegreeOfParallelism = v; } }
    internal static class QH { internal static void A(int exitCode) { Environment.Exit(exitCode); } }
    internal static class QK { internal static object B(Control c, Delegate method) { return c.Invoke(method); } }
    internal static class QV { internal static void A(ImageList.ImageCollection c, int index, string name) { c.SetKeyName(index, name); } }

    internal static class RF { internal static bool A(string s, string value) { return s.Contains(value); } }
    internal static class RG { internal static ParallelOptions A() { return new ParallelOptions(); } }
    internal static class RH { internal static long A(string s) { return long.Parse(s); } }
    internal static class RI { internal static bool A(string s, string value, StringComparison comparison) { return s.EndsWith(value, comparison); } }
    internal static class RM { internal static bool A(string s, string value) { return s.StartsWith(value); } }
    internal static class RR { internal static void A(Control c, Color v) { c.BackColor = v; } }
    internal static class RV { internal static ImageList.ImageCollection A(ImageList l) { return l.Images; } }

    internal static class SF { internal static int A(string s) { return s.Length; } }
    internal static class SG { internal static string A(string s, string oldValue, string newValue) { return s.Replace(oldValue, newValue); } }
    internal static class SI { internal static int A(string s) { return int.Parse(s); } }
    internal static class SJ { internal static string A(object a, object b) { return string.Concat(a, b); } }
    internal static class SR { internal static Color A() { return SystemColors.Window; } }
    internal static class SS { internal static void A(Control c, Color v) { c.ForeColor = v; } }
    internal static class SU { internal static TreeNode A(TreeNode n) { return n.Parent; } }
    internal static class SV { internal static void A(ImageList l, Color v) { l.TransparentColor = v; } }

    internal static class TF { internal static List<string> A() { return new List<string>(); } }
    internal static class TG { internal static string A(CultureInfo c) { return c.Name; } }
    internal static class TH { internal static bool A(string a, string b, StringComparison comparison) { return string.Equals(a, b, comparison); } }
    internal static class TQ { internal static void A(Control c, Size v) { c.Size = v; } }
    internal static class TR { internal static void A(Control c) { c.SuspendLayout(); } }
    internal static class TS { internal static Color A() { return SystemColors.ControlText; } }
    internal static class TU { internal static TreeNode A(TreeViewEventArgs e) { return e.Node; } }
    internal static class TV { internal static Color A() { return Color.Transparent; } }
    internal static class TW { internal static string A(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); } }

    internal static class UF { internal static void A(int millisecondsTimeout) { Thread.Sleep(millisecondsTimeout); } }
    internal static class UG { internal static CultureInfo A() { return CultureInfo.CurrentUICulture; } }
    internal static class UH { internal static string A(string a, string b) { return Path.Combine(a, b); } }
    internal static class UR { internal static void A(ISupportInitialize c) { c.BeginInit(); } }
    internal static class US { internal static void A(Form f) { f.Close(); } }
    internal static class UU { internal static TreeNode A(TreeNodeMouseClickEventArgs e) { return e.Node; } }
    internal static class UV { internal static void A(ImageList l, ImageListStreamer v) { l.ImageStream = v; } }

    internal static class VE
    {
        internal static object A(Control c, Delegate method, object[] args) { return c.Invoke(method, args); }
        internal static object B(Control c, Delegate method, object[] args) { return c.Invoke(method, args); }
    }
    internal static class VG { internal static string[] A(string path, string pattern, SearchOption option) { return Directory.GetFiles(path, pattern, option); } }
    internal static class VH { internal static bool A() { return Environment.Is64BitOperatingSystem; } }
    internal static class VI { internal static RegistryKey A(RegistryKey k, string name, bool writable) { return k.OpenSubKey(name, writable); } }
    internal static class VJ { internal static StringBuilder A(StringBuilder sb, string v) { return sb.Append(v); } }
    internal static class VO { internal static DialogResult A(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); } }
    internal static class VP { internal static void A(Control c) { c.PerformLayout(); } }
    internal static class VQ { internal static void A(Control c, EventHandler h) { c.Click += h; } }
    internal static class VU { internal static void A(MetroButton b, MetroButtonSize v) { b.FontSize = v; } }
    internal static class VV { internal static void A(TreeView t, TreeViewEventHandler h) { t.AfterCollapse += h; } }

    internal static class WAB { internal static Icon A(object o) { return (Icon)o; } }
    internal static class WG { internal static string A(string path) { return Path.GetDirectoryName(path); } }
    internal static class WI { internal static float A(PerformanceCounter c) { return c.NextValue(); } }
    internal static class WP { internal static void A(Control c, bool performLayout) { c.ResumeLayout(performLayout); } }
    internal static class WQ { internal static void A(MetroButton b, bool v) { b.UseSelectable = v; } }
    internal static class WR { internal static MetroButton A() { return new MetroButton(); } }
    internal static class WU { internal static void A(Control c, EventHandler h) { c.SizeChanged += h; } }
    internal static class WV { internal static void A(TreeView t, TreeViewEventHandler h) { t.AfterExpand += h; } }

    internal static class XF { internal static long A(ref long v) { return Interlocked.Increment(ref v); } }
    internal static class XG { internal static Assembly A() { return Assembly.GetEntryAssembly(); } }
    internal static class XL { internal static long A(ref long location, long value) { return Interlocked.Exchange(ref location, value); } }
    internal static class XP { internal static void A(ISupportInitialize c) { c.EndInit(); } }
    internal static class XR { internal static MetroLabel A() { return new MetroLabel(); } }
    internal static class XU { internal static void A(TreeView t, TreeNodeMouseClickEventHandler h) { t.NodeMouseClick += h; } }
    internal static class XV { internal static void A(TreeView t, TreeViewEventHandler h) { t.AfterCheck += h; } }

    internal static class YE { internal static string A(string s, CultureInfo culture) { return s.ToLower(culture); } }
    internal static class YF { internal static string A(string format, object arg0) { return string.Format(format, arg0); } }
    internal static class YG
    {
        internal static int A(Control c) { return c.Width; }
        internal static int B(Control c) { return c.Width; }
    }
    internal static class YH { internal static void B(Thread t) { t.Start(); } }
    internal static class YJ { internal static int A(StringBuilder sb) { return sb.Length; } }
    internal static class YN { internal static void A(Control c, bool v) { c.Enabled = v; } }
    internal static class YQ { internal static void A(Control c, int v) { c.TabIndex = v; } }
    internal static class YR { internal static MetroProgressBar A() { return new MetroProgressBar(); } }
    internal static class YU { internal static void A(TreeView t, TreeViewEventHandler h) { t.AfterSelect += h; } }
    internal static class YV { internal static void A(TreeView t, int v) { t.SelectedImageIndex = v; } }

    internal static class ZE { internal static CultureInfo A() { return CultureInfo.InvariantCulture; } }
    internal static class ZF { internal static string A(string a, string b, string c, string d) { return string.Concat(a, b, c, d); } }
    internal static class ZG { internal static int A(ref Size s) { return s.Width; } }
    internal static class ZH { internal static Thread A(ThreadStart start) { return new Thread(start); } }
    internal static class ZK { internal static void A(Stream s) { s.Close(); } }
    internal static class ZP { internal static void A(Form f, EventHandler h) { f.Shown += h; } }
    internal static class ZU { internal static TreeView A() { return new TreeView(); } }
    internal static class ZV { internal static void A(TreeView t, ImageList v) { t.ImageList = v; } }
    internal static class ZW { internal static int A(ref int location, int value) { return Interlocked.Exchange(ref location, value); } }
    internal static class ZY { internal static Hashtable A() { return new Hashtable(); } }
    internal static class ZZ { internal static object[] A(int n) { return new object[n]; } }
}
