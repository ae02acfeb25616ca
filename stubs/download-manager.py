# Stand-in for the download manager: prints what the popup hands it.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        print(dict(parse_qsl(self.rfile.read(int(self.headers['Content-Length'])).decode())), flush=True)
        self.send_response(200)
        self.end_headers()


HTTPServer(('127.0.0.1', int((sys.argv + ['17890'])[1])), Handler).serve_forever()
