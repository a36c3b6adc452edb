// Proxy classes of the obfuscated build whose signature involves a project type
// (canonical names: FileDescriptor = AD, FileDescriptorInt = BD, ServerConfig = ED, SyncEntry = GD; B, C, DD, RB, UB, YC keep theirs).
using System;
using System.Collections.Generic;

namespace A
{
    internal static class EK { internal static int A(List<C> l) { return l.Count; } }
    internal static class FK { internal static B A(List<B> l, int index) { return l[index]; } }
    internal static class GH { internal static int A(List<ServerConfig> l) { return l.Count; } }
    internal static class GN { internal static void A(RB r, bool v) { r.Assigned = v; } }
    internal static class HH { internal static ServerConfig A(List<ServerConfig> l, int index) { return l[index]; } }
    internal static class IK { internal static int A(List<UB> l) { return l.Count; } }
    internal static class IN { internal static void A(List<UB> l, UB v) { l.Add(v); } }
    internal static class IU { internal static int A(List<DD> l) { return l.Count; } }
    internal static class JK { internal static bool A(List<UB> l, UB v) { return l.Remove(v); } }
    internal static class JU { internal static DD A(List<DD> l, int index) { return l[index]; } }
    internal static class JX { internal static SyncEntry A(List<SyncEntry> l, int index) { return l[index]; } }
    internal static class KBB { internal static ServerConfig A(object o) { return (ServerConfig)o; } }
    internal static class KK { internal static UB A(List<UB> l, int index) { return l[index]; } }
    internal static class LF { internal static int A(List<FileDescriptorInt> l) { return l.Count; } }
    internal static class MS
    {
        internal static C A(List<C> l, int index) { return l[index]; }
        // src/QB.cs:460 reaches the list as B.atg, which src/A/OC.cs:235-240 uses as an array.
        internal static C A(C[] a, int index) { return a[index]; }
    }
    internal static class NBB { internal static RuntimeTypeHandle A() { return typeof(YC).TypeHandle; } }
    internal static class NU { internal static List<DD> A() { return new List<DD>(); } }
    internal static class OF { internal static FileDescriptorInt A(List<FileDescriptorInt> l, int index) { return l[index]; } }
    internal static class SBB { internal static UB[] A(int n) { return new UB[n]; } }
    internal static class SX { internal static void A(List<DD> l, DD v) { l.Add(v); } }
    internal static class UJ { internal static int A(List<B> l) { return l.Count; } }
    internal static class WW { internal static void A(List<FileDescriptor> l) { l.Clear(); } }
}
