#!/usr/bin/env python3
"""Stand-in for AutoUpdate's update server.

Serves a folder on 127.0.0.1: `GET <any path>?filename=<name>` answers with the bytes of
<folder>/<name> (backslashes in <name> taken as folder separators), or with the 9 bytes
`not found` when there is no such file inside the folder.
Usage: update_server.py FOLDER [PORT]   (PORT 0 or left out: a free port; the port is printed)
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

ROOT = os.path.realpath(sys.argv[1])


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        name = parse_qs(urlsplit(self.path).query).get("filename", [""])[0]
        path = os.path.realpath(os.path.join(ROOT, name.replace("\\", "/")))
        body = b"not found"
        if path.startswith(ROOT + os.sep) and os.path.isfile(path):
            with open(path, "rb") as f:
                body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 0), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
