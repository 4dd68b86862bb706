#!/usr/bin/env python3
# Stand-in for the GW-24x9M module, which is a device and is not rebuilt here.
# Binds a UDP port on 127.0.0.1 and sends every datagram back unchanged to the address and
# port it came from. Usage: python3 stubs/echo_device.py PORT
import socket
import sys

sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
sock.bind(("127.0.0.1", int(sys.argv[1])))
while True:
    data, sender = sock.recvfrom(65535)
    sock.sendto(data, sender)
