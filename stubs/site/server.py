#!/usr/bin/env python3
"""Stand-in for the classified-ads site: searches data.json by keyword on 127.0.0.1.

  /search?q=KEYWORD&page=N  results pages of 15 ads (link, title, advertiser's id) and a link to
                            the next page while more remain
  /ad/ID                    one ad
  /api/users/ID             the advertiser's record as JSON, {"data": {...}}; 404 for an unknown id

Usage: python3 server.py PORT
"""
import html
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlparse

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json"), encoding="utf-8") as f:
    DATA = json.load(f)
USERS = {str(u["id"]): u for u in DATA["users"]}
ADS = {str(a["id"]): a for a in DATA["ads"]}
PAGE_SIZE = 15


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        parts = url.path.strip("/").split("/")
        if parts == ["search"]:
            keyword = query.get("q", [""])[0]
            page = int(query.get("page", ["1"])[0])
            ads = [a for a in DATA["ads"] if keyword.lower() in a["title"].lower()]
            items = "\n".join('<li><a href="http://%s/ad/%s" data-user-id="%s">%s</a></li>'
                            % (self.headers["Host"], a["id"], a["user"], html.escape(a["title"]))
                            for a in ads[(page - 1) * PAGE_SIZE:page * PAGE_SIZE])
            body = '<h1>%d ads for "%s"</h1>\n<ul id="ads">%s</ul>\n' % (len(ads), html.escape(keyword), items)
            if page * PAGE_SIZE < len(ads):
                body += '<a class="next" href="/search?q=%s&amp;page=%d">Next page</a>' % (quote(keyword), page + 1)
            self.send(200, "text/html", "<html><body>%s</body></html>" % body)
        elif len(parts) == 2 and parts[0] == "ad" and parts[1] in ADS:
            ad = ADS[parts[1]]
            self.send(200, "text/html", "<html><body><h1>%s</h1><p>%s</p></body></html>"
                      % (html.escape(ad["title"]), html.escape(USERS[str(ad["user"])]["name"])))
        elif len(parts) == 3 and parts[:2] == ["api", "users"] and parts[2] in USERS:
            self.send(200, "application/json", json.dumps({"data": USERS[parts[2]]}))
        else:
            self.send(404, "text/plain", "Not found")

    def send(self, status, content_type, text):
        body = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("listening on http://127.0.0.1:%d/" % server.server_port, flush=True)
    server.serve_forever()
