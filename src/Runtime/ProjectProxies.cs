// Proxy classes of the obfuscated build whose signature involves a project type
using System;
using System.Collections.Generic;

namespace A
{
    internal static class EK { internal static int A(List<AddonFolder> l) { return l.Count; } }
    internal static class FK { internal static Addon A(List<Addon> l, int index) { return l[index]; } }
    internal static class GH { internal static int A(List<ServerConfig> l) { return l.Count; } }
    internal static class GN { internal static void A(UpdateCache r, bool v) { r.Assigned = v; } }
    internal static class HH { internal static ServerConfig A(List<ServerConfig> l, int index) { return l[index]; } }
    internal static class IK { internal static int A(List<UpdateCacheEntry> l) { return l.Count; } }
    internal static class IN { internal static void A(List<UpdateCacheEntry> l, UpdateCacheEntry v) { l.Add(v); } }
    internal static class IU { internal static int A(List<ConfigFile> l) { return l.Count; } }
    internal static class JK { internal static bool A(List<UpdateCacheEntry> l, UpdateCacheEntry v) { return l.Remove(v); } }
    internal static class JU { internal static ConfigFile A(List<ConfigFile> l, int index) { return l[index]; } }
    internal static class JX { internal static SyncEntry A(List<SyncEntry> l, int index) { return l[index]; } }
    internal static class KBB { internal static ServerConfig A(object o) { return (ServerConfig)o; } }
    internal static class KK { internal static UpdateCacheEntry A(List<UpdateCacheEntry> l, int index) { return l[index]; } }
    internal static class LF { internal static int A(List<FileDescriptorInt> l) { return l.Count; } }
    internal static class MS { internal static AddonFolder A(List<AddonFolder> l, int index) { return l[index]; } }
    internal static class NBB { internal static RuntimeTypeHandle A() { return typeof(ObsoleteFilesDialog).TypeHandle; } }
    internal static class NU { internal static List<ConfigFile> A() { return new List<ConfigFile>(); } }
    internal static class OF { internal static FileDescriptorInt A(List<FileDescriptorInt> l, int index) { return l[index]; } }
    internal static class SBB { internal static UpdateCacheEntry[] A(int n) { return new UpdateCacheEntry[n]; } }
    internal static class SX { internal static void A(List<ConfigFile> l, ConfigFile v) { l.Add(v); } }
    internal static class UJ { internal static int A(List<Addon> l) { return l.Count; } }
    internal static class WW { internal static void A(List<FileDescriptor> l) { l.Clear(); } }
}
