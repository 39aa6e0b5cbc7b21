#!/usr/bin/env python3
"""Stand-in for the web score board that WebContestStatusUploader posts to.
Usage: python3 stubs/scoreboard.py PORT  (upload URL: http://127.0.0.1:PORT/)
Prints every post it receives and answers 200."""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl


class ScoreBoard(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        print(self.path, dict(parse_qsl(body.decode())), flush=True)
        self.send_response(200)
        self.end_headers()

HTTPServer(("", int(sys.argv[1])), ScoreBoard).serve_forever()
