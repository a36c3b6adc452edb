// Null-holders of the obfuscated build: each `ldnull` became a read of a never-assigned typed static field.
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace A
{
    internal static class ACB { internal static byte[] A; }
    internal static class BCB { internal static Assembly A; }
    internal static class LBB { internal static TreeNode A; }
    internal static class MAB { internal static string A; }
    internal static class PBB { internal static EventArgs A; }
    internal static class TBB { internal static string[] A; }
    internal static class YBB { internal static RegistryKey A; }

    // project types
    internal static class PAB { internal static ServerConfig A; }
    internal static class QAB { internal static FileDescriptor A; }
    internal static class RAB { internal static UpdateCache A; }
    internal static class SAB { internal static ProgressWindow A; }
    internal static class TAB { internal static FileDescriptorInt A; }
}
