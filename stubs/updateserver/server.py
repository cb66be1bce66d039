#!/usr/bin/env python3
# Stand-in for the vendor's update server (maker settings and wizards).
# The program reaches it as an HTTP proxy: start it with http_proxy=http://127.0.0.1:<port>.
# POST .../WebApp/Examples/default.aspx (req=1) answers the file list built from the data folder,
# GET .../AppDataStore/Sample/<path> and .../AppDataStore/Wizard/<path> answer the listed files.
# Usage: python3 server.py [port (8089)] [data folder (data/ beside this file)]
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote

HTTP_TAG_CHK = "#SET1660_LIST"
HTTP_TAG_SAMPLE_PATH = "SMPL:"
HTTP_TAG_WIZARD_PATH = "WIZD:"
HTTP_TAG_FILE_DT = "?DT="
HTTP_TAG_MAX_DT = "MAXDT="
N_DT_LEN = 14   # yyyyMMddHHmmss

LIST_PATH = "/WebApp/Examples/default.aspx"
STORE_PATH = "/AppDataStore/"
TREES = (("Sample", HTTP_TAG_SAMPLE_PATH), ("Wizard", HTTP_TAG_WIZARD_PATH))

DATA_DIR = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")


def list_files(tree):
    """Relative paths ("/" separated) of the files under DATA_DIR/tree, with their full paths."""
    root = os.path.join(DATA_DIR, tree)
    files = {}
    for dirpath, dirnames, filenames in os.walk(root):
        dirnames.sort()
        for name in sorted(filenames):
            full = os.path.join(dirpath, name)
            files[os.path.relpath(full, root).replace(os.sep, "/")] = full
    return files


def build_list():
    lines = [HTTP_TAG_CHK]
    for tree, tag in TREES:
        for rel, full in list_files(tree).items():
            dt = time.strftime("%Y%m%d%H%M%S", time.localtime(os.path.getmtime(full)))
            lines.append(tag + rel + HTTP_TAG_FILE_DT + dt)
    return "".join(line + "\n" for line in lines)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"   # answers "Expect: 100-continue", keeps connections

    def target(self):
        # proxy-style absolute URI or plain path
        return unquote(urlsplit(self.path).path)

    def answer(self, code, body, ctype, note):
        self.send_response_only(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        print("%s %s %s -> %d %s" % (time.strftime("%H:%M:%S"), self.command, self.target(), code, note), flush=True)

    def not_found(self):
        self.answer(404, b"Not Found\n", "text/plain", "not found")

    def do_POST(self):
        n = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(n).decode("utf-8", "replace")
        if self.target() != LIST_PATH or body.strip() != "req=1":
            self.not_found()
            return
        text = build_list()
        self.answer(200, text.encode("utf-8"), "text/plain; charset=utf-8",
                    "list, %d files" % (text.count("\n") - 1))

    def do_GET(self):
        path = self.target()
        if path.startswith(STORE_PATH):
            tree, _, rel = path[len(STORE_PATH):].partition("/")
            if tree in dict(TREES):
                full = list_files(tree).get(rel)
                if full:
                    with open(full, "rb") as f:
                        data = f.read()
                    self.answer(200, data, "application/octet-stream", "%d bytes" % len(data))
                    return
        self.not_found()

    def log_message(self, fmt, *args):
        pass    # one line per request is printed by answer()


def main():
    global DATA_DIR
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
    if len(sys.argv) > 2:
        DATA_DIR = os.path.abspath(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("update server stand-in on 127.0.0.1:%d, data %s" % (port, DATA_DIR), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
