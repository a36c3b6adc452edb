using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MetroFramework.Components;
using System.Diagnostics;
using System.Net;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Xml.XPath;
using MetroFramework.Controls;
using System.Xml.Serialization;

namespace A
{
    internal sealed partial class SyncManager
    {
        private sealed partial class g
        {
            public ConfigFile file;
            public SyncManager.h link;
            internal void A(int A)
            {
                try
                {
                    if(HH.A(this.file.Configs, A).Id == this.link.A) { this.link.owner.CurrentConfig = HH.A(this.file.Configs, A); }
                }
                catch(Exception @is)
                {
                    QE.E(@is, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class h
        {
            public int A;
            public SyncManager owner;
        }
        private sealed class i
        {
            public ConfigFile file;
            public SyncManager.j servers;
            internal void A(int A)
            {
                try
                {
                    if(!HH.A(this.file.Configs, A).HasErrors) { XF.A(ref this.servers.A); this.servers.owner.CurrentConfig = HH.A(this.file.Configs, A); }
                }
                catch(Exception on)
                {
                    QE.E(on, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class j
        {
            public long A;
            public SyncManager owner;
        }
        private sealed class k
        {
            public int A;
            public SyncManager owner;
        }
        private sealed class l
        {
            public object sh;
            public bool si;
            public SyncManager.k addon;
            internal void A(int A)
            {
                object e = default; bool @as = default; object by = default; bool @do = default;

                try
                {
                    if(OF.A(FK.A(this.addon.owner.Items, this.addon.A).Files, A).BypassValidation) { if(FF.A(OF.A(FK.A(this.addon.owner.Items, this.addon.A).Files, A).GetExternalAbsolutePath())) { try { if(!EF.A(this.addon.owner.ComputeBinaryMD5(OF.A(FK.A(this.addon.owner.Items, this.addon.A).Files, A).GetExternalAbsolutePath()), OF.A(FK.A(this.addon.owner.Items, this.addon.A).Files, A).Hash))
                                {
                                    e = this.sh; @as = VD.A(53080) != 0; try { CF.A(e, ref @as); this.si = VD.A(53084) != 0; }
                                    finally { if(@as) { AF.A(e); } }
                                } } catch { by = this.sh; @do = VD.A(53088) != 0; try { CF.A(by, ref @do); this.si = VD.A(53092) != 0; } finally { if(@do) { AF.A(by); } } } } }
                }
                catch(Exception avg)
                {
                    QE.G(avg, (object)this, (object)A, e, (object)@as, by, (object)@do);
                    throw;
                }
            }
        }
        private sealed class m
        {
            public List<string> sk;
            public string sl;
            public SyncManager.o scan;
            internal void A(int A)
            {
                try
                {
                    if(HI.A(KF.A(this.sk, A))) { this.scan.owner.GrantDirectoryAccess(KF.A(this.sk, A), VD.A(53096) != 0, VD.A(53100) != 0, VD.A(53104) != 0, VD.A(53108) != 0, this.sl); }
                    else if(FF.A(KF.A(this.sk, A))) { this.scan.owner.GrantFileAccess(KF.A(this.sk, A), this.sl); }
                }
                catch(Exception @and)
                {
                    QE.E(@and, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class n
        {
            public int sn;
            public SyncManager.o scan;
            internal void A(int A)
            {
                try
                {
                    if(HI.A(MS.A(FK.A(this.scan.owner.Items, this.sn).Folders, A).GetAbsolutePath())) { this.scan.owner.GrantDirectoryAccess(MS.A(FK.A(this.scan.owner.Items, this.sn).Folders, A).GetAbsolutePath(), VD.A(53112) != 0, VD.A(53116) != 0, VD.A(53120) != 0, VD.A(53124) != 0, MAB.A); }
                    if(EF.A(MS.A(FK.A(this.scan.owner.Items, this.sn).Folders, A).GetAbsolutePathKey(), this.scan.owner.ConvertedText)) { PK.A(ref this.scan.sp); }
                }
                catch(Exception auy)
                {
                    QE.E(auy, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class o
        {
            public int sp;
            public List<string> sq;
            public List<SyncEntry> entries;
            public SyncManager owner;
            internal void A(int A)
            {
                SyncManager.t e = default;

                try
                {
                    e = new SyncManager.t();
                    e.tc = this;
                    e.tb = A;
                    int @as = VD.A(53128);
                    int @do = UJ.A(this.owner.Items);
                    ParallelOptions @if = RG.A();
                    QG.A(@if, UJ.A(this.owner.Items));
                    ParallelLoopResult @or = PG.A(@as, @do, @if, new Action<int>(e.A));
                }
                catch(Exception @add)
                {
                    QE.B(@add, (object)this, (object)A, (object)e);
                    throw;
                }
            }
            internal void B(int A)
            {
                SyncManager.v e = default; FileInfo @as = default; int by = default; object @do = default; bool @if = default; DateTime @in = default; object @is = default; bool on = default; FileInfo @or = default; object @add = default; bool @and = default;

                try
                {
                    e = new SyncManager.v();
                    e.tg = this;
                    e.tf = A;
                    int aut = VD.A(53132);
                    int addonCount = UJ.A(this.owner.Items);
                    ParallelOptions auw = RG.A();
                    QG.A(auw, UJ.A(this.owner.Items));
                    PG.A(aut, addonCount, auw, new Action<int>(e.A)); if(JX.A(this.entries, e.tf).Finished)
                    {
                        try { @as = JI.A(JX.A(this.entries, e.tf).Source); if(JX.A(this.entries, e.tf).Counter >= VD.A(53136)) { for(by = VD.A(53140); by < LF.A(JX.A(this.entries, e.tf).Items); by += VD.A(53148)) { @do = OF.A(JX.A(this.entries, e.tf).Items, by).SyncObject; @if = VD.A(53144) != 0; try { CF.A(@do, ref @if); @in = FL.A(@as); string created = DL.A(ref @in); @in = EL.A(@as); OF.A(JX.A(this.entries, e.tf).Items, by).Fingerprint = this.owner.ComputeStringMD5(created + DL.A(ref @in)); OF.A(JX.A(this.entries, e.tf).Items, by).FileSize = II.B(@as); } finally { if(@if) { AF.A(@do); } } } } IM.A(JX.A(this.entries, e.tf).Source, (FileAttributes)((int)JM.A(@as) & VD.A(53152))); EI.A(JX.A(this.entries, e.tf).Source, JX.A(this.entries, e.tf).Source + ".JSAAccessTest"); EI.A(JX.A(this.entries, e.tf).Source + ".JSAAccessTest", JX.A(this.entries, e.tf).Source); }
                        catch { if(!this.owner.GrantFileAccess(JX.A(this.entries, e.tf).Source, MAB.A)) { @is = this.owner.syncRoot; on = VD.A(53156) != 0; try { CF.A(@is, ref on); VJ.A(this.owner.builder, JX.A(this.entries, e.tf).Source + "|"); } finally { if(on) { AF.A(@is); } } } }
                    }
                    else if(JX.A(this.entries, e.tf).Counter > VD.A(53160)) { try { @or = JI.A(JX.A(this.entries, e.tf).Source); ZK.A(LL.A(JX.A(this.entries, e.tf).Source, (FileMode)VD.A(53164), (FileAccess)VD.A(53168))); } catch { if(!this.owner.GrantFileAccess(JX.A(this.entries, e.tf).Source, MAB.A)) { @add = this.owner.syncRoot; @and = VD.A(53172) != 0; try { CF.A(@add, ref @and); VJ.A(this.owner.builder, JX.A(this.entries, e.tf).Source + "|"); } finally { if(@and) { AF.A(@add); } } } } }
                }
                catch(Exception axt)
                {
                    object[] aus = ZZ.A(VD.A(53176)); aus[VD.A(53180)] = (object)this; aus[VD.A(53184)] = (object)A; aus[VD.A(53188)] = (object)e; aus[VD.A(53192)] = (object)@as; aus[VD.A(53196)] = (object)by; aus[VD.A(53200)] = (object)@do; aus[VD.A(53204)] = (object)@if; aus[VD.A(53208)] = (object)@in; aus[VD.A(53212)] = (object)@is; aus[VD.A(53216)] = (object)on; aus[VD.A(53220)] = (object)@or; aus[VD.A(53224)] = (object)@add; aus[VD.A(53228)] = (object)@and;
                    QE.A(axt, (object[])aus);
                    throw;
                }
            }
        }
        private sealed class p
        {
            public string[] st;
            public SyncManager.o scan;
            internal void A(int A)
            {
                SyncManager.q e = default;

                try
                {
                    if(!RF.A(YE.A(this.st[A], ZE.A()), "other profiles")) { if(!RM.A(this.st[A], this.scan.owner.GameDirectory)) { e = new SyncManager.q(); e.roots = this; e.sv = DK.A(this.st[A], "*", (SearchOption)VD.A(53232)); if((nint)CAB.A(e.sv) != 0) { int from = VD.A(53236); int to = CAB.A(e.sv); ParallelOptions options = RG.A(); QG.A(options, CAB.A(e.sv)); PG.A(from, to, options, new Action<int>(e.A)); } } }
                }
                catch(Exception auz)
                {
                    QE.B(auz, (object)this, (object)A, (object)e);
                    throw;
                }
            }
        }
        private sealed class q
        {
            public string[] sv;
            public SyncManager.p roots;
            internal void A(int A)
            {
                object e = default; bool @as = default;

                try
                {
                    if(RI.A(this.sv[A], "issions", (StringComparison)VD.A(53240))) { string @do = this.sv[A]; char[] @if = BAB.A(VD.A(53244)); @if[VD.A(53248)] = (char)VD.A(53252); if(!RF.A(System.Linq.Enumerable.Last<string>(NF.A(@do, @if)), "@")) { return; } }
                    try { this.roots.scan.owner.GrantDirectoryAccess(this.sv[A], VD.A(53256) != 0, VD.A(53260) != 0, VD.A(53264) != 0, VD.A(53268) != 0, MAB.A); e = this.roots.scan.owner.syncRoot; @as = VD.A(53272) != 0; try { CF.A(e, ref @as); GK.A(this.roots.scan.sq, System.Linq.Enumerable.ToList<string>(VG.A(this.sv[A], "*.*", (SearchOption)VD.A(53276)))); } finally { if(@as) { AF.A(e); } } } catch { }
                }
                catch(Exception auu)
                {
                    QE.F(auu, (object)this, (object)A, e, (object)@as);
                    throw;
                }
            }
        }
        private sealed class r
        {
            public int sx;
            public SyncManager owner;
            internal void A(int A)
            {
                try
                {
                    OF.A(FK.A(this.owner.Items, this.sx).Files, A).CopySource = QAB.A; WW.A(OF.A(FK.A(this.owner.Items, this.sx).Files, A).SubFiles);
                }
                catch(Exception on)
                {
                    QE.E(on, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class s
        {
            public int sz;
            public SyncManager.t ta;
            internal void A(int A)
            {
                FileDescriptor e = default; int @as = default;

                try
                {
                    if(EF.A(OF.A(FK.A(this.ta.tc.owner.Items, this.sz).Files, A).ChunkId, JX.A(this.ta.tc.entries, this.ta.tb).NameKey)) { if(!EF.A(JX.A(this.ta.tc.entries, this.ta.tb).SourceKey, OF.A(FK.A(this.ta.tc.owner.Items, this.sz).Files, A).GetOutgoingPath())) { e = new FileDescriptor(JX.A(this.ta.tc.entries, this.ta.tb).Parent, JX.A(this.ta.tc.entries, this.ta.tb).Name); OF.A(FK.A(this.ta.tc.owner.Items, this.sz).Files, A).AddSubFile(e); SyncEntry entry = JX.A(this.ta.tc.entries, this.ta.tb); @as = entry.Counter; entry.Counter = @as + VD.A(53280); return; } JX.A(this.ta.tc.entries, this.ta.tb).AddItem(OF.A(FK.A(this.ta.tc.owner.Items, this.sz).Files, A)); JX.A(this.ta.tc.entries, this.ta.tb).Counter = VD.A(53284); }
                }
                catch(Exception avr)
                {
                    QE.F(avr, (object)this, (object)A, (object)e, (object)@as);
                    throw;
                }
            }
        }
        private sealed class t
        {
            public int tb;
            public SyncManager.o tc;
            internal void A(int A)
            {
                SyncManager.s e = default;

                try
                {
                    e = new SyncManager.s();
                    e.ta = this;
                    e.sz = A;
                    int @as = VD.A(53288);
                    int @in = LF.A(FK.A(this.tc.owner.Items, e.sz).Files);
                    ParallelOptions @is = RG.A();
                    QG.A(@is, LF.A(FK.A(this.tc.owner.Items, e.sz).Files));
                    ParallelLoopResult aut = PG.A(@as, @in, @is, new Action<int>(e.A));
                }
                catch(Exception auu)
                {
                    QE.B(auu, (object)this, (object)A, (object)e);
                    throw;
                }
            }
        }
        private sealed class u
        {
            public int td;
            public SyncManager.v te;
            internal void A(int A)
            {
                try
                {
                    if(EF.A(MS.A(FK.A(this.te.tg.owner.Items, this.td).Folders, A).GetAbsolutePathKey(), JX.A(this.te.tg.entries, this.te.tf).ParentKey)) { JX.A(this.te.tg.entries, this.te.tf).Finished = VD.A(53292) != 0; }
                }
                catch(Exception @add)
                {
                    QE.E(@add, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class v
        {
            public int tf;
            public SyncManager.o tg;
            internal void A(int A)
            {
                SyncManager.u e = default;

                try
                {
                    e = new SyncManager.u();
                    e.te = this;
                    e.td = A;
                    if(FK.A(this.tg.owner.Items, e.td).IsSelected) { int from = VD.A(53296); int to = EK.A(FK.A(this.tg.owner.Items, e.td).Folders); ParallelOptions options = RG.A(); QG.A(options, EK.A(FK.A(this.tg.owner.Items, e.td).Folders)); PG.A(from, to, options, new Action<int>(e.A)); }
                }
                catch(Exception aux)
                {
                    QE.B(aux, (object)this, (object)A, (object)e);
                    throw;
                }
            }
        }
        private sealed class w
        {
            public int th;
            public SyncManager.ab sync;
            public Action<int> tj; public Action<int> tk; public Action<int> tl; public Action<int> tm; public Action<int> tn; public Action<int> to;
            internal void A(int A)
            {
                SyncManager.y e = default; SyncManager.x @as = default;

                try
                {
                    e = new SyncManager.y();
                    e.tr = this;
                    e.A = A;
                    if(!EF.A(MS.A(FK.A(this.sync.owner.Items, this.th).Folders, e.A).GetAbsolutePathKey(), this.sync.owner.ConvertedText)) { if(HI.A(MS.A(FK.A(this.sync.owner.Items, this.th).Folders, e.A).GetAbsolutePath())) { @as = new SyncManager.x(); @as.folder = e; @as.tp = VG.A(MS.A(FK.A(this.sync.owner.Items, this.th).Folders, @as.folder.A).GetAbsolutePath(), "*", (SearchOption)VD.A(53300)); if((nint)CAB.A(@as.tp) != 0) { int from = VD.A(53304); int to = CAB.A(@as.tp); ParallelOptions options = RG.A(); QG.A(options, CAB.A(@as.tp)); PG.A(from, to, options, new Action<int>(@as.A)); } } }
                }
                catch(Exception avh)
                {
                    QE.F(avh, (object)this, (object)A, (object)e, (object)@as);
                    throw;
                }
            }
            internal void B(int A)
            {
                try
                {
                    EV.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void C(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void D(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void E(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void F(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void G(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void H(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void I(int A)
            {
                try
                {
                    EV.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void J(int A)
            {
                try
                {
                    EW.A(FK.A(this.sync.owner.Items, this.th).ProgressBar, A);
                }
                catch(Exception by)
                {
                    QE.E(by, (object)this, (object)A);
                    throw;
                }
            }
            internal void K(int A)
            {
                string e = default;

                try
                {
                    e = GF.A(this.sync.owner.GameDirectory, "\\", MS.A(FK.A(this.sync.owner.Items, this.th).ModFolders, A).GetModName()); if(FF.A(JF.A(e, "\\jsa_version.txt"))) { JH.A(JF.A(e, "\\jsa_version.txt")); }
                    IH.A(JF.A(e, "\\jsa_version.txt"), FK.A(this.sync.owner.Items, this.th).Version);
                }
                catch(Exception auv)
                {
                    QE.B(auv, (object)this, (object)A, (object)e);
                    throw;
                }
            }
        }
        private sealed class x
        {
            public string[] tp;
            public SyncManager.y folder;
            internal void A(int A)
            {
                SyncManager.z e = default; SyncManager.aa @as = default;

                try
                {
                    e = new SyncManager.z();
                    e.ts = this;
                    e.A = A;
                    if(EF.A(DI.A(this.tp[e.A]), "jsa_version.txt")) { if(TH.A(WG.A(WG.A(this.tp[e.A])), this.folder.tr.sync.owner.ConvertedText, (StringComparison)VD.A(53308))) { return; } }
                    @as = new SyncManager.aa();
                    @as.tv = e;
                    @as.tu = VD.A(53312) != 0;
                    @as.tt = FN.A();
                    int @add = VD.A(53316);
                    int auv = LF.A(MS.A(FK.A(this.folder.tr.sync.owner.Items, this.folder.tr.th).Folders, this.folder.A).Files);
                    ParallelOptions auw = RG.A();
                    QG.A(auw, LF.A(MS.A(FK.A(this.folder.tr.sync.owner.Items, this.folder.tr.th).Folders, this.folder.A).Files));
                    ParallelLoopResult avd = PG.A(@add, auv, auw, new Action<int>(@as.A)); if(!@as.tu) { JH.A(this.tp[@as.tv.A]); }
                }
                catch(Exception ave)
                {
                    QE.F(ave, (object)this, (object)A, (object)e, (object)@as);
                    throw;
                }
            }
        }
        private sealed class y
        {
            public int A;
            public SyncManager.w tr;
        }
        private sealed class z
        {
            public int A;
            public SyncManager.x ts;
        }
        private sealed class aa
        {
            public object tt;
            public bool tu;
            public SyncManager.z tv;
            internal void A(int A)
            {
                object e = default; bool @as = default;

                try
                {
                    if(TH.A(this.tv.ts.tp[this.tv.A].Replace('\\', '/'), OF.A(MS.A(FK.A(this.tv.ts.folder.tr.sync.owner.Items, this.tv.ts.folder.tr.th).Folders, this.tv.ts.folder.A).Files, A).GetOutgoingPath().Replace('\\', '/'), (StringComparison)VD.A(53320))) { e = this.tt; @as = VD.A(53324) != 0; try { CF.A(e, ref @as); this.tu = VD.A(53328) != 0; } finally { if(@as) { AF.A(e); } } }
                }
                catch(Exception @and)
                {
                    QE.F(@and, (object)this, (object)A, e, (object)@as);
                    throw;
                }
            }
        }
        private sealed class ab
        {
            public MetroButton tw;
            public SyncManager owner;
            public Action<bool> ty; public Action<string> tz; public Action<bool> ua; public Action<string> ub;
            internal void A(bool A)
            {
                try
                {
                    YN.A(this.tw, A);
                }
                catch(Exception e)
                {
                    QE.E(e, (object)this, (object)A);
                    throw;
                }
            }
            internal void A(string A)
            {
                try
                {
                    GG.A(this.tw, A);
                }
                catch(Exception e)
                {
                    QE.E(e, (object)this, (object)A);
                    throw;
                }
            }
            internal void B(bool A)
            {
                try
                {
                    YN.A(this.tw, A);
                }
                catch(Exception e)
                {
                    QE.E(e, (object)this, (object)A);
                    throw;
                }
            }
            internal void B(string A)
            {
                try
                {
                    GG.A(this.tw, A);
                }
                catch(Exception e)
                {
                    QE.E(e, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class ac
        {
            public int uc;
            public int B;
            public SyncManager.w addon;
            internal void A()
            {
                try
                {
                    this.addon.sync.owner.CopyLocalFile(OF.A(FK.A(this.addon.sync.owner.Items, this.uc).Files, this.B));
                }
                catch(Exception @if)
                {
                    QE.A(@if, (object)this);
                    throw;
                }
            }
        }
        private sealed class ad
        {
            public int ue;
            public int B;
            public SyncManager.w addon;
            internal void A()
            {
                try
                {
                    this.addon.sync.owner.DownloadFile(OF.A(FK.A(this.addon.sync.owner.Items, this.ue).Files, this.B), null, VD.A(53332) != 0, VD.A(53336) != 0);
                }
                catch(Exception @if)
                {
                    QE.A(@if, (object)this);
                    throw;
                }
            }
        }
        private sealed class ae
        {
            public int ug;
            public int B;
            public SyncManager.w addon;
            internal void A()
            {
                try
                {
                    this.addon.sync.owner.DownloadFile(OF.A(FK.A(this.addon.sync.owner.Items, this.ug).Files, this.B), null, VD.A(53340) != 0, VD.A(53344) != 0);
                }
                catch(Exception @if)
                {
                    QE.A(@if, (object)this);
                    throw;
                }
            }
        }
        private sealed class af
        {
            public int ui;
            public string[] uj;
            public SyncManager.w addon;
            internal void A()
            {
                try
                {
                    this.addon.sync.owner.DownloadFile(null, FK.A(this.addon.sync.owner.Items, this.ui).Package, VD.A(53348) != 0, VD.A(53352) != 0);
                }
                catch(Exception @do)
                {
                    QE.A(@do, (object)this);
                    throw;
                }
            }
        }
        private sealed class ag
        {
            public string[] ul;
            internal void A(int A)
            {
                try
                {
                    try { JH.A(this.ul[A]); } catch { }
                }
                catch(Exception @as)
                {
                    QE.E(@as, (object)this, (object)A);
                    throw;
                }
            }
        }
        private sealed class IB
        {
            public bool um;
            public Random un;
            public SyncManager.af package;
            internal void A(int A)
            {
                bool e = default; double @as = default; object by = default; bool @do = default;

                try {
                    this.package.uj[A] = SG.A(this.package.uj[A], JF.A(this.package.addon.sync.owner.TempPath, "JustSyncArmA\\TS"), string.Empty);
                    e = VD.A(53356)!=0;
                    if(FF.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]))) { try { if(this.um) { @as = LX.A(this.un); EI.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]), this.package.addon.sync.owner.ComPath + "\\JustSyncArmATrash\\" + CH.A(this.package.addon.sync.owner.ComputeStringMD5(KX.A(ref @as)), VD.A(53360), VD.A(53364))); } else { @as = LX.A(this.un); EI.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]), JF.A(this.package.addon.sync.owner.TempPath, CH.A(this.package.addon.sync.owner.ComputeStringMD5(KX.A(ref @as)), VD.A(53368), VD.A(53372)))); } } catch { if(!this.package.addon.sync.owner.GrantFileAccess(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]), MAB.A)) { VJ.A(this.package.addon.sync.owner.builder, this.package.addon.sync.owner.ComPath + this.package.uj[A] + "|"); e = VD.A(53376)!=0; } else if(this.um) { @as = LX.A(this.un); EI.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]), this.package.addon.sync.owner.ComPath + "\\JustSyncArmATrash\\" + CH.A(this.package.addon.sync.owner.ComputeStringMD5(KX.A(ref @as)), VD.A(53380), VD.A(53384))); } else { @as = LX.A(this.un); EI.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]), JF.A(this.package.addon.sync.owner.TempPath, CH.A(this.package.addon.sync.owner.ComputeStringMD5(KX.A(ref @as)), VD.A(53388), VD.A(53392)))); } } }
                    by = this.package.addon.sync.owner.syncRoot; @do = VD.A(53396)!=0; try { CF.A(by, ref @do); if(!HI.A(WG.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A])))) { try { GI.A(WG.A(JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A]))); } catch { VJ.A(this.package.addon.sync.owner.builder, this.package.addon.sync.owner.ComPath + "|"); e = VD.A(53400)!=0; } } }
                    finally { if(@do) { AF.A(by); } }
                    if(!e) { EI.A(GF.A(this.package.addon.sync.owner.TempPath, "JustSyncArmA\\TS", this.package.uj[A]), JF.A(this.package.addon.sync.owner.ComPath, this.package.uj[A])); }
                }
                catch(Exception awv)
                {
                    QE.G(awv, (object)this, (object)A, (object)e, (object)@as, (object)by, (object)@do);
                    throw;
                }
            }
        }
        private sealed class JB
        {
            public DialogResult up;
            public string uq;
            public MessageBoxButtons ur;
            public MessageBoxIcon us;
            public MessageBoxDefaultButton ut;
            public SyncManager owner;
            internal void A()
            {
                try
                {
                    this.up = VO.A(this.owner.form, this.uq, string.Empty, this.ur, this.us, this.ut);
                }
                catch(Exception @by)
                {
                    QE.A(@by, (object)this);
                    throw;
                }
            }
        }
        private sealed class KB
        {
            public FileDescriptorInt file;
            public PluginPackage package;
            public bool ux;
            public SyncManager owner;
            internal void A(object A, DataReceivedEventArgs B)
            {
                try
                {
                    this.owner.HandlerOutputDataReceived(A, B, this.file);
                }
                catch(Exception e)
                {
                    QE.B(e, (object)this, A, (object)B);
                    throw;
                }
            }
            internal void A(object A, DownloadProgressChangedEventArgs B)
            {
                try
                {
                    this.owner.HandlerProgressChanged(B, this.file, this.package, this.ux);
                }
                catch(Exception e)
                {
                    QE.B(e, (object)this, A, (object)B);
                    throw;
                }
            }
            internal void A(object A, AsyncCompletedEventArgs B)
            {
                try
                {
                    this.owner.HandlerDownloadCompleted(B, this.file, this.package, this.ux);
                }
                catch(Exception e)
                {
                    QE.B(e, (object)this, A, (object)B);
                    throw;
                }
            }
        }
        private sealed partial class RegistrySearch
        {
            public string uz;
            public bool va;
            public string B;
            public bool vb;
            public string[] vc;
            public string C;
        }
    }
}
