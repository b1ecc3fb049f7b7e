# Stand-in for the output server, which cannot run here: it listens on 127.0.0.1 at the port
# it is given, accepts connections and keeps them open. It plays nothing.
import socket, sys

server = socket.socket()
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", int(sys.argv[1])))
server.listen()
connections = []
while True:
    connections.append(server.accept()[0])
