#!/usr/bin/env python3
"""A plain stand-in for the Boardspace game archive, not the game server.

Serves the folder tree under stubs/hivegames (or the folder given as the second argument) at
/hive/hivegames/ over HTTP on 127.0.0.1: a file as it is, and a folder as a listing with one entry a
line, in the form that FrmOnlineReviewRoom reads (parent, folders, zips, other files).

    python3 stubs/archive_server.py [PORT] [FOLDER]

PORT 0 (the default) takes a free port; the first line printed names the port in use.
"""
import html
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PREFIX = "/hive/hivegames/"
ROOT = os.path.realpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), "hivegames"))


def listing(url, folder):
    parent = "/hive/" if url == PREFIX else url[:url.rstrip("/").rfind("/") + 1]
    lines = ['<img src="/icons/back.gif" alt="[DIR]"> <a href="%s">Parent Directory</a>' % parent]
    names = sorted(os.listdir(folder))
    for name in names:
        if os.path.isdir(os.path.join(folder, name)):
            lines.append('<img src="/icons/folder.gif" alt="[DIR]"> <a href="%s/">%s/</a>' % (urllib.parse.quote(name), html.escape(name)))
    for name in names:
        if os.path.isfile(os.path.join(folder, name)):
            icon = "compressed" if name.lower().endswith(".zip") else "unknown"
            lines.append('<img src="/icons/%s.gif" alt="[   ]"> <a href="%s">%s</a>' % (icon, urllib.parse.quote(name), html.escape(name)))
    return "<html><body><pre>\n%s\n</pre></body></html>\n" % "\n".join(lines)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        url = "/" + "/".join(part for part in url.split("/") if part) + ("/" if url.endswith("/") else "")
        relative = url[len(PREFIX):] if url.startswith(PREFIX) or url + "/" == PREFIX else None
        path = os.path.realpath(os.path.join(ROOT, relative or "")) if relative is not None else None
        if path is None or not (path == ROOT or path.startswith(ROOT + os.sep)) or not os.path.exists(path):
            self.send_error(404)
            return
        if os.path.isdir(path):
            if not url.endswith("/"):
                self.send_response(301)
                self.send_header("Location", url + "/")
                self.end_headers()
                return
            body, kind = listing(url, path).encode("utf-8"), "text/html; charset=utf-8"
        else:
            with open(path, "rb") as f:
                body = f.read()
            kind = "application/zip" if path.lower().endswith(".zip") else "application/octet-stream"
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 0
    if len(sys.argv) > 2:
        ROOT = os.path.realpath(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("serving on port %d" % server.server_address[1], flush=True)
    server.serve_forever()
