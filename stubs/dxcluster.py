#!/usr/bin/env python3
# Stand-in for a DX cluster telnet node: on 127.0.0.1:PORT it asks each client "login: ", reads its call,
# then relays every line typed on standard input to every connected client. Usage: dxcluster.py PORT
import socket, sys, threading
clients = []
server = socket.socket()
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", int(sys.argv[1])))
server.listen()

def serve(conn):
    conn.sendall(b"login: ")
    reader = conn.makefile()
    call = reader.readline().strip()
    conn.sendall(("Hello " + call + ", this is the DX cluster stand-in\r\n").encode())
    print(call + " logged in", flush=True)
    clients.append(conn)
    for line in reader:
        pass
    clients.remove(conn)
    print(call + " disconnected", flush=True)

def accept():
    while True:
        threading.Thread(target=serve, args=(server.accept()[0],), daemon=True).start()

threading.Thread(target=accept, daemon=True).start()
for line in sys.stdin:
    for conn in clients[:]:
        conn.sendall(line.rstrip("\n").encode() + b"\r\n")
