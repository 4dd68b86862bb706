/*
 * Binds one UDP socket to a chosen local address and port, sends ASCII text datagrams from it, and
 * runs a background thread that receives ASCII datagrams and routes each to one of four events by
 * its leading comma-separated fields. SetIPaddr_Port must run before SendTo, because it creates
 * the socket that sending and receiving share. Events are raised on the receiver thread, not the
 * thread that called SetIPaddr_Port. Send and socket errors are reported through message boxes.
 * Dispose sets the stop flag, closes the socket to end the blocking receive, then waits for the
 * thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace GW_24x9M_Utility
{
    public class UdpClientHandler : IDisposable
    {
        /// <summary>
        /// Shared by SendTo and the receiver thread; it stays null until a bind succeeds.
        /// </summary>
        private UdpClient udpClient;
        private Thread receiverThread;
        private int localPort;
        private IPAddress LocalIP;
        /// <summary>
        /// Set only by Dispose; the receiver loop checks it before each receive.
        /// </summary>
        private bool IsNeedStop;
        private bool IsStart;

        /// <summary>
        /// Raised for any datagram that none of the three specific routes below match.
        /// </summary>
        public event Action<string> OnResponseReceived;
        public event Action<string> OnSearchResponseReceived;
        public event Action<string> OnLoginResponseReceived;
        public event Action<string> OnImportToModuleResponseReceived;

        public UdpClientHandler()
        {
        }

        // 初始化 UDP 接受端（只在第一次時啟動接收器）
        public void SetIPaddr_Port(string LocalIPStr, int port)
        {
            localPort = port;

            if(LocalIP != null)
            {
                if(LocalIP == IPAddress.Parse(LocalIPStr) || IsStart)
                {
                    return;
                }
            }

            LocalIP = IPAddress.Parse(LocalIPStr);

            StartReceiver();

            // Only a bound socket counts as started, so a failed bind is tried again on the next call.
            IsStart = udpClient != null;
        }

        // 發送資料的方法
        public void SendTo(string message, string targetIP, int targetPort)
        {
            try
            {
                if (udpClient == null)
                {
                    MessageBox.Show("UDP receiver is not started. Please call SetIPaddr_Port() first.",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                IPAddress ip = IPAddress.Parse(targetIP);
                IPEndPoint endPoint = new IPEndPoint(ip, targetPort);

                if (ip.Equals(IPAddress.Broadcast))
                {
                    udpClient.EnableBroadcast = true;
                }

                // ASCII encoding turns each non-ASCII character into '?', so messages are meant to
                // stay within ASCII.
                byte[] data = Encoding.ASCII.GetBytes(message);

                int sentBytes = udpClient.Send(data, data.Length, endPoint);

                if (sentBytes != data.Length)
                {
                    MessageBox.Show($"UDP send incomplete. Sent {sentBytes}/{data.Length} bytes.",
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error sending to {targetIP}:{targetPort} - {ex.Message}",
                           "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 啟動接收，监听特定端口的数据包
        private void StartReceiver()
        {
            try
            {
                IPEndPoint endPoint = new IPEndPoint(LocalIP, localPort);
                udpClient = new UdpClient(endPoint);
            }
            catch (Exception ex)
            {

                MessageBox.Show($"Opening socket port {localPort}. Error - {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The thread is marked background so it does not keep the process alive if Dispose is
            // never called.
            receiverThread = new Thread(() =>
            {
                try
                {
                    while (!IsNeedStop)
                    {
                        try
                        {
                            IPEndPoint remoteEndPoint = null;
                            // Receive blocks until a datagram arrives; the sender's endpoint is
                            // filled in but not passed on to any handler.
                            string receivedMessage = Encoding.ASCII.GetString(udpClient.Receive(ref remoteEndPoint));
                            // Split always returns at least one element, so fields[0] exists even
                            // for an empty datagram.
                            string[] fields = receivedMessage.Split(',');

                            // Routing looks only at the text before the first comma (and, below,
                            // the second field); for example "MODULEINFO,82,x" splits into
                            // "MODULEINFO" and "82" and goes to the import event.
                            if (fields[0] == "LANNOTRA7188E")
                            {
                                OnSearchResponseReceived?.Invoke(receivedMessage);
                                continue;
                            }
                            else if (fields[0] == "LOGININFO_BACNET")
                            {
                                OnLoginResponseReceived?.Invoke(receivedMessage);
                                continue;
                            }
                            else if (fields.Length > 1 &&
                                     (fields[0] == "MODULEINFO" && fields[1] == "82" ||
                                      fields[0] == "BACNETSERVER" && fields[1] == "82" ||
                                      fields[0] == "BACNETSERVER" && fields[1] == "83"))
                            {
                                OnImportToModuleResponseReceived?.Invoke(receivedMessage);
                                continue;
                            }

                            OnResponseReceived?.Invoke(receivedMessage);
                        }
                        catch (SocketException ex)
                        {
                            // Interrupted errors are skipped silently; any other socket error
                            // shows a message box, and the loop then goes on to the next receive.
                            if (ex.SocketErrorCode != SocketError.Interrupted)
                            {
                                MessageBox.Show("Socket error - " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After Dispose the pending receive fails on the closed socket; with the stop
                    // flag set, the loop then ends quietly.
                    if (!IsNeedStop)
                    {
                        MessageBox.Show("Error initializing receiver error - " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            })
            { IsBackground = true };
            receiverThread.Start();
        }

        public void Dispose()
        {
            // The flag is set before the socket is closed, so the failure of the pending Receive
            // is treated as shutdown rather than reported.
            IsNeedStop = true;
            udpClient?.Close();
            udpClient?.Dispose();

            if (receiverThread != null && receiverThread.IsAlive)
            {
                // The Join can return because closing the socket above has already ended the
                // blocking Receive.
                receiverThread.Join();
            }
        }
    }
}
