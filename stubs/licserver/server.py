"""Stand-in for the maker's licence server (lic-server.example), which can't be had here.

It always refuses: every POST to the four licence API paths answers 403 with a JSON body of
the fields the callers read (error, message and a non-zero status). No key, setting or date
makes it answer success. Each request's path and JSON body is printed.
Usage: python3 server.py CERT KEY  (start.sh runs it on port 443 of this machine)
"""
import json
import ssl
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

API_PATHS = {
    "/lic/get_license_guid/",
    "/lic/register_license/",
    "/lic/unregister_license/",
    "/lic/license_check/",
}
REFUSAL = "ライセンスサーバーのスタンドインは全ての要求を拒否します"


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("utf-8", "replace")
        print(f"POST {self.path} {body}", flush=True)
        if self.path in API_PATHS:
            self.reply(403, {"status": 1, "error": REFUSAL, "message": REFUSAL})
        else:
            self.reply(404, {"status": 1, "error": "not found", "message": "not found"})

    def reply(self, code, payload):
        data = json.dumps(payload, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


def main():
    cert, key = sys.argv[1], sys.argv[2]
    server = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("licence server stand-in: listening on https://127.0.0.1:443", flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
