#!/usr/bin/env python3
"""Stand-in for the HTTP servers that a JustSyncArmA server configuration (.conf) names:
the mirror with its addon list, each addon's MD5.7z and files, the TeamSpeak plug-in
packages, Password.txt, the picture, the newer .conf (newclientconfig) and a newer client
(newclientfile). It builds a small server tree from the sample addons in sample/ (packing
with Debian's p7zip `7za`) and serves it with `python3 -m http.server --bind 127.0.0.1`.
Formats are those the program reads: the .conf records in src/ConfigFile.cs, the addon
list and MD5.txt in src/MainWindow.cs (LoadAddons, ParseChecksums), one file's entry in
src/FileDescriptorInt.cs, Password.txt in src/Password.cs.

  python3 server.py build <outdir> [--port N] [options]   write the tree
  python3 server.py serve <outdir> [--port N]             serve <outdir>/www
  python3 server.py run   <outdir> [--port N] [options]   build, then serve

The port comes from --port, else the environment variable JSA_PORT, else 8765 ("serve"
uses the port the tree was built for). Tree (<base> = http://127.0.0.1:<port>/jsa/):

  <outdir>/sample.conf                    the .conf to put beside the program (or AppDataPath)
  <outdir>/www/jsa/addons.txt             the downloadservers addon list (5-line blocks)
  <outdir>/www/jsa/<ServerFolder>/MD5.7z  7z archive holding MD5.txt (4-line records)
  <outdir>/www/jsa/<ServerFolder>/<folder>/<file>[.j7z]
  <outdir>/www/jsa/addon_tfar/TS364.j7z   TeamSpeak plug-in packages (also TS332.j7z)
  <outdir>/www/jsa/picture.png            showpicture
  <outdir>/www/jsa/sample.conf            newclientconfig
  <outdir>/www/jsa/Password.txt           only with --password
  <outdir>/www/jsa/client/JustSyncArmA.exe  only with --new-client (newclientfile)
  <outdir>/www/<id>/sample.conf           for a jsa: link: jsa:http://127.0.0.1:<port>/<id>/sample.conf-http
"""
import argparse
import hashlib
import os
import shutil
import struct
import subprocess
import sys
import zlib

HERE = os.path.dirname(os.path.abspath(__file__))
SAMPLE = os.path.join(HERE, "sample")
DEFAULT_PORT = 8765
HOST = "127.0.0.1"
LABEL, CONFIG_ID, CONF_NAME = "Sample", 1, "sample.conf"   # records "Sample-1~key~value" in sample.conf
BASE_DIR = "jsa"                 # the mirror's folder below the server root
LIST_NAME = "addons.txt"         # the downloadservers file
PACKAGE_NAMES = ("TS332", "TS364", "Com32", "Com64")  # plug-in packages, MainWindow.MatchArchive
ARCHIVE_MIN = 1048576            # files of 1 MiB or more are fetched as <file>.j7z (SyncManager.DownloadFile)

# One block of the addon list per addon (read by JC.LoadAddons):
# ServerFolder, optional ('+'), preselected, display name, group, version.
# The display name "ace" is what the ACE profile-name dialog looks for (SyncManager.Synchronize).
ADDONS = [
    ("addon_ace", False, "true", "ace", "0", "3.12.6"),
    ("addon_maps_a", True, "false", "Maps A (optional)", "50", "1.2"),
    ("addon_maps_b", True, "false", "Maps B (optional)", "50", "2.0"),
    ("addon_tfar", False, "false", "Task Force Radio", "0", "1.0.330"),
]


def md5_of(path):
    digest = hashlib.md5()
    with open(path, "rb") as stream:
        for chunk in iter(lambda: stream.read(65536), b""):
            digest.update(chunk)
    return digest.hexdigest()  # lower-case, as ComputeBinaryMD5


def write_text(path, text):
    """UTF-8 without BOM, LF, exactly the given text (no newline added)."""
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "w", encoding="utf-8", newline="\n") as stream:
        stream.write(text)


def sevenzip(archive, cwd, names):
    """7za a: pack the given names (relative to cwd) into a new 7z archive."""
    if os.path.exists(archive):
        os.remove(archive)
    command = ["7za", "a", "-t7z", "-bd", "-y", archive, "--"] + names
    subprocess.run(command, cwd=cwd, check=True, stdout=subprocess.DEVNULL)


def build_addon(www, folder, roots):
    """Copy one addon (merged from <root>/<folder> for each root), write its MD5.txt/MD5.7z,
    .j7z archives and plug-in packages."""
    sources = [os.path.join(root, folder) for root in roots if os.path.isdir(os.path.join(root, folder))]
    source = sources[0]
    target = os.path.join(www, BASE_DIR, folder)
    files = {}
    for src in sources:
        for root, dirs, names in os.walk(src):
            rel_dir = os.path.relpath(root, src)
            if rel_dir.split(os.sep)[0] in PACKAGE_NAMES:
                continue
            for name in names:
                files[(rel_dir, name)] = os.path.join(root, name)
    records = []
    for (rel_dir, name), path in sorted(files.items()):
        dest_dir = target if rel_dir == "." else os.path.join(target, rel_dir)
        os.makedirs(dest_dir, exist_ok=True)
        dest = os.path.join(dest_dir, name)
        shutil.copyfile(path, dest)
        # line 0: folder relative to the game root, starting with '\' (FileDescriptorInt)
        records.append(("" if rel_dir == "." else "\\" + rel_dir.replace(os.sep, "\\"), name, dest))
    for package in PACKAGE_NAMES:
        package_dir = os.path.join(source, package)
        if os.path.isdir(package_dir):
            archive = os.path.join(target, package + ".j7z")
            os.makedirs(target, exist_ok=True)
            sevenzip(archive, package_dir, sorted(os.listdir(package_dir)))
            # a package sits at <base><ServerFolder>/<name> (MainWindow.MatchArchive): folder line empty
            records.append(("", package + ".j7z", archive))
    lines = []
    for rel_folder, name, path in records:
        size = os.path.getsize(path)
        lines += [rel_folder, name, str(size), md5_of(path)]
        if size >= ARCHIVE_MIN and not name.lower().endswith(".j7z"):
            # <file>.j7z beside the file; no MD5.txt record needed below 500 MB (MainWindow.ProcessFile)
            sevenzip(path + ".j7z", os.path.dirname(path), [name])
    md5_txt = os.path.join(target, "MD5.txt")
    write_text(md5_txt, "\n".join(lines))  # LF, no final newline: 4 lines per record
    md5_7z = os.path.join(target, "MD5.7z")
    sevenzip(md5_7z, target, ["MD5.txt"])
    os.remove(md5_txt)
    return len(records)


def addon_list():
    lines = []
    for folder, optional, preselected, name, group, version in ADDONS:
        lines += [folder + ("+" if optional else ""), preselected, name, group, version]
    return "\n".join(lines)


def png(path, width=64, height=48):
    """A small RGB gradient picture (stdlib only)."""
    rows = b"".join(b"\x00" + bytes(v for x in range(width) for v in
                                    (40 + x * 3, 80 + y * 3, 160)) for y in range(height))

    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xFFFFFFFF)
    data = (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows, 0)) + chunk(b"IEND", b""))
    with open(path, "wb") as stream:
        stream.write(data)


def conf_text(records_by_key, label, config_id):
    """Records <label>-<id>~<key>~<value>, LF, no trailing newline (read by ConfigFile.cs)."""
    return "\n".join("%s-%d~%s~%s" % (label, config_id, key, value) for key, value in records_by_key)


def apply_sets(records, sets):
    """KEY=VALUE replaces the key's value in place (or appends it); KEY= removes the key."""
    records = list(records)
    for item in sets or []:
        key, _, value = item.partition("=")
        index = next((i for i, (k, _) in enumerate(records) if k.lower() == key.lower()), None)
        if index is None:
            if value:
                records.append((key, value))
        elif value:
            records[index] = (records[index][0], value)
        else:
            del records[index]
    return records


def build(args):
    out = os.path.abspath(args.outdir)
    www = os.path.join(out, "www")
    if os.path.isdir(www):
        shutil.rmtree(www)
    os.makedirs(os.path.join(www, BASE_DIR))
    base = "http://%s:%d/%s/" % (HOST, args.port, BASE_DIR)

    if args.big:
        # one file of 1 MiB or more, so that the <file>.j7z path is used (SyncManager.DownloadFile)
        big_dir = os.path.join(out, "generated", "addon_ace", "@ace", "addons")
        os.makedirs(big_dir, exist_ok=True)
        line = "JustSyncArmA sample: generated file above 1 MiB, fetched as .j7z\n"
        write_text(os.path.join(big_dir, "ace_big.pbo"), line * (ARCHIVE_MIN * 6 // 5 // len(line)))
    elif os.path.isdir(os.path.join(out, "generated")):
        shutil.rmtree(os.path.join(out, "generated"))
    counts = {}
    for folder, *_ in ADDONS:
        counts[folder] = build_addon(www, folder, [SAMPLE, os.path.join(out, "generated")])

    write_text(os.path.join(www, BASE_DIR, LIST_NAME), addon_list())
    png(os.path.join(www, BASE_DIR, "picture.png"))

    mirrors = [base + LIST_NAME]

    records = [
        ("gamename", "Arma 3"),
        ("comname", "Teamspeak 3"),
        ("displayname", "JSA Sample Server"),
        ("groupname", "JSA Samples"),
        ("neededgamefiles", "arma3.exe"),
        ("secondneededgamefiles", "arma2oa.exe"),
        ("neededcomfiles", "ts3client_win32.exe|ts3client_win64.exe"),
        ("downloadservers", "|".join(mirrors)),
        ("newclientconfig", base + CONF_NAME),
        ("showpicture", base + "picture.png"),
        ("maxdownloadthreads", "4"),
        ("gameparameters", "-nosplash -world=empty"),
        ("shortcutname", "JSA Sample Arma 3"),
        ("separateinstallationpath", "_js"),
        ("noshortcut", "false"),
        ("allowcustomparameters", "true"),
        ("usedeltaupdate", "false"),
    ]
    for key, value in (("neededclientversion", args.needed_version), ("minclientversion", args.min_version),
                       ("maxclientversion", args.max_version)):
        if value:
            records.append((key, value))
    if args.new_client:
        client_dir = os.path.join(www, BASE_DIR, "client")
        os.makedirs(client_dir)
        shutil.copyfile(args.new_client, os.path.join(client_dir, "JustSyncArmA.exe"))
        records.append(("newclientfile", base + "client/JustSyncArmA.exe"))
    if args.password is not None:
        # MD5(MD5(MD5(pw))), lower-case hex of UTF-8 text, 32 characters, no newline (Password.cs)
        digest = args.password
        for _ in range(3):
            digest = hashlib.md5(digest.encode("utf-8")).hexdigest()
        write_text(os.path.join(www, BASE_DIR, "Password.txt"), digest)

    text = conf_text(records, LABEL, CONFIG_ID)
    write_text(os.path.join(out, CONF_NAME), text)
    write_text(os.path.join(www, str(CONFIG_ID), CONF_NAME), text)
    write_text(os.path.join(www, BASE_DIR, CONF_NAME),
               conf_text(apply_sets(records, args.served_set), LABEL, CONFIG_ID))
    write_text(os.path.join(out, "port.txt"), str(args.port))

    print("built %s for http://%s:%d/ (%s)" % (out, HOST, args.port,
                                               ", ".join("%s: %d files" % kv for kv in counts.items())))
    print("config:   %s" % os.path.join(out, CONF_NAME))
    print("list:     %s" % mirrors[0])
    print("jsa link: jsa:http://%s:%d/%d/%s-http" % (HOST, args.port, CONFIG_ID, CONF_NAME))


def serve(args):
    www = os.path.join(os.path.abspath(args.outdir), "www")
    if not os.path.isdir(www):
        sys.exit("no tree at %s: run 'build' first" % www)
    port_file = os.path.join(os.path.abspath(args.outdir), "port.txt")
    port = args.port
    if os.path.exists(port_file):
        built_port = int(open(port_file).read().strip())
        if not args.port_given:
            port = built_port
        elif port != built_port:
            print("warning: the tree's URLs name port %d, serving on %d" % (built_port, port), file=sys.stderr)
    sys.stdout.flush()
    os.execvp(sys.executable, [sys.executable, "-m", "http.server", "--bind", HOST,
                               "--directory", www, str(port)])


def main():
    env_port = os.environ.get("JSA_PORT")
    parser = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    parser.add_argument("mode", choices=("build", "serve", "run"))
    parser.add_argument("outdir")
    parser.add_argument("--port", type=int, default=None, help="default: $JSA_PORT or %d" % DEFAULT_PORT)
    parser.add_argument("--password", help="write Password.txt for this password")
    parser.add_argument("--needed-version", help="neededclientversion, e.g. 0.11.10.0")
    parser.add_argument("--min-version", help="minclientversion, e.g. 0.11.0.0")
    parser.add_argument("--max-version", help="maxclientversion, e.g. 0.12.0.0")
    parser.add_argument("--new-client", metavar="FILE", help="serve FILE as the newer client (newclientfile)")
    parser.add_argument("--no-big", dest="big", action="store_false",
                        help="leave out the generated 1.2 MiB file (and its .j7z)")
    parser.add_argument("--served-set", action="append", metavar="KEY=VALUE",
                        help="set (or with an empty value remove) a .conf key in the served newclientconfig copy only")
    args = parser.parse_args()
    args.port_given = args.port is not None or env_port is not None
    if args.port is None:
        args.port = int(env_port) if env_port else DEFAULT_PORT
    if args.mode in ("build", "run"):
        build(args)
    if args.mode in ("serve", "run"):
        serve(args)


if __name__ == "__main__":
    main()
