/*
 * Drives the real forms and the UDP handler without a user. Helpers set control text by name,
 * click buttons, pump the message loop, and close message boxes from a timer while recording their
 * captions, so warnings can be asserted instead of blocking. The tests cover building and clearing
 * the dialog tree, copying it into the main window, rejecting bad input, a loopback round trip
 * through the main window, sorting replies into events, and Dispose waiting for a running
 * callback. Parallel runs are turned off because the box-closing timer scans every open form, and
 * parallel tests would close each other's boxes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GW_24x9M_Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GW_24x9M_Utility.Tests
{
    public class UiTests
    {
        /// <summary>
        /// Runs the action while a timer closes every message box that opens (under Mono a box is
        /// a form of type MessageBoxForm), and returns the captions of the boxes it closed.
        /// </summary>
        static List<string> CloseBoxesDuring(Action action)
        {
            // Only the Tick handler adds to this list, and a Windows Forms timer ticks on the UI
            // thread, so no lock is needed.
            List<string> captions = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the matches first, because closing a form changes
                    // Application.OpenForms while it is being walked.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                // A modal box opened inside the action runs its own message loop, where the timer
                // still ticks and closes it, so the action returns instead of hanging.
                action();
                // The condition is always false, so this pumps for the full 300 ms and catches
                // boxes shown after the action returns before the timer is disposed.
                Pump(300, () => false);
            }
            return captions;
        }

        /// <summary>Processes window messages until the condition holds or the time is up.</summary>
        static void Pump(int milliseconds, Func<bool> done)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // The condition is checked before each wait, so a condition already true returns at
            // once without pumping.
            while (!done() && DateTime.Now < end)
            {
                // DoEvents runs queued BeginInvoke callbacks, which is how received lines reach
                // the list box while a test waits here.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static int FreePort()
        {
            // Binding to port 0 lets the operating system pick a free port. The probe is disposed
            // on return, so the port is free at that moment but not reserved.
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
        }

        /// <summary>
        /// The indexer looks up a direct child by its Name; an unknown name gives null and then a
        /// NullReferenceException.
        /// </summary>
        static void Type(Form form, string name, string text) => form.Controls[name].Text = text;

        /// <summary>
        /// PerformClick raises Click just as a user click would, and the handler runs synchronously
        /// before this returns.
        /// </summary>
        static void Press(Form form, string name) => ((Button)form.Controls[name]).PerformClick();

        /// <summary>
        /// Fills only the four fields every dialog test needs; all other object fields keep the
        /// dialog's initial text.
        /// </summary>
        static void FillDialog(Form dialog, string ip, string port, string aiStart, string aiCount)
        {
            Type(dialog, "TBox_ServerIP", ip);
            Type(dialog, "TBox_ServerPort", port);
            Type(dialog, "TBox_AI_StartIndex", aiStart);
            Type(dialog, "TBox_AI_ObjectCount", aiCount);
        }

        [Fact]
        public void CreateServer_BuildsDeviceWithItsObjects_AndASecondPressAddsNothing()
        {
            using (Form_Main main = new Form_Main())
            using (Form_AddBACnetServerManually dialog = new Form_AddBACnetServerManually(main))
            {
                // The dialog is shown so its controls exist and are visible before any button is
                // pressed.
                dialog.Show();
                FillDialog(dialog, "10.0.0.5", "47808", "5", "3");
                Type(dialog, "TBox_BV_StartIndex", "12");
                Type(dialog, "TBox_BV_ObjectCount", "1");
                TreeView tree = (TreeView)dialog.Controls["TView_BACnetObjs"];

                // Pressing twice checks that a second press replaces the tree: after each press
                // there must be exactly one device with the same four children.
                for (int press = 0; press < 2; press++)
                {
                    Press(dialog, "BTN_CreateServer");

                    TreeNode device = Assert.Single(tree.Nodes.Cast<TreeNode>());
                    Assert.Equal("Device [10.0.0.5:47808]", device.Text);
                    Assert.Equal("BAC_Server", device.ImageKey);
                    Assert.Equal(3, device.Tag);
                    // Instances count up from the start index. An AI start of 5 with count 3 gives
                    // 5, 6 and 7, and a BV start of 12 with count 1 gives 12, listed after the AI
                    // objects.
                    Assert.Equal(new[] { "ANALOG_INPUT-Instance 5", "ANALOG_INPUT-Instance 6", "ANALOG_INPUT-Instance 7", "BINARY_VALUE-Instance 12" },
                                 device.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // The tags are compared as boxed uint values, so a child tag stored as an int
                    // would not be equal.
                    Assert.Equal(new object[] { 50u, 60u, 70u, 125u }, device.Nodes.Cast<TreeNode>().Select(n => n.Tag));
                    Assert.Equal(new[] { "AI", "AI", "AI", "BV" }, device.Nodes.Cast<TreeNode>().Select(n => n.ImageKey));
                }
            }
        }

        [Fact]
        public void ClearAllObjects_EmptiesTheDialogTree()
        {
            using (Form_Main main = new Form_Main())
            using (Form_AddBACnetServerManually dialog = new Form_AddBACnetServerManually(main))
            {
                dialog.Show();
                FillDialog(dialog, "10.0.0.5", "47808", "0", "2");
                Press(dialog, "BTN_CreateServer");
                TreeView tree = (TreeView)dialog.Controls["TView_BACnetObjs"];
                Assert.Single(tree.Nodes.Cast<TreeNode>());

                Press(dialog, "BTN_ClearAllObjects");

                Assert.Empty(tree.Nodes);
            }
        }

        [Fact]
        public void AddServerAndClose_PutsTheDialogTreeIntoTheMainWindow()
        {
            using (Form_Main main = new Form_Main())
            using (System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 50 })
            {
                main.Show();
                // The dialog is modal, so a timer drives it from inside its own message loop.
                driver.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<Form_AddBACnetServerManually>().FirstOrDefault();
                    // Ticks also fire before the dialog opens, so the handler returns until the
                    // dialog exists and is visible.
                    if (dialog == null || !dialog.Visible)
                    {
                        return;
                    }
                    // Stopping first keeps later ticks from filling and pressing a second time
                    // while this handler's own presses are running.
                    driver.Stop();
                    FillDialog(dialog, "10.0.0.7", "47809", "1", "2");
                    Press(dialog, "BTN_CreateServer");
                    Press(dialog, "BTN_AddServer");
                };
                driver.Start();

                // This press blocks inside ShowDialog until the driver's BTN_AddServer press ends
                // the dialog, so the asserts below see the copied tree.
                Press(main, "BTN_AddBACnetServerManually");

                TreeNode device = Assert.Single(((TreeView)main.Controls["TView_BACnetServers"]).Nodes.Cast<TreeNode>());
                Assert.Equal("Device [10.0.0.7:47809]", device.Text);
                Assert.Equal(new[] { "ANALOG_INPUT-Instance 1", "ANALOG_INPUT-Instance 2" }, device.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void CreateServer_RejectsBadInputWithAWarning_AndLeavesTheTreeAsItWas()
        {
            using (Form_Main main = new Form_Main())
            using (Form_AddBACnetServerManually dialog = new Form_AddBACnetServerManually(main))
            {
                dialog.Show();
                TreeView tree = (TreeView)dialog.Controls["TView_BACnetObjs"];
                // The cases run in order on the same dialog, and each one refills every field, so
                // only its own bad value differs; 70000 is above 65535, the largest UDP port.
                Action[] badInputs =
                {
                    () => FillDialog(dialog, "1.1.1.1", "47808", "0", "1"),
                    () => FillDialog(dialog, "10.0.0.5", "70000", "0", "1"),
                    // The last field is bad, so every field before it parsed and still nothing is added.
                    () => { FillDialog(dialog, "10.0.0.5", "47808", "0", "1"); Type(dialog, "TBox_MSV_ObjectCount", "x"); },
                };

                foreach (Action fill in badInputs)
                {
                    fill();
                    // Each press must show exactly one box captioned Invalid, and the tree must
                    // still be empty afterwards.
                    Assert.Equal(new[] { "Invalid" }, CloseBoxesDuring(() => Press(dialog, "BTN_CreateServer")));
                    Assert.Empty(tree.Nodes);
                }
            }
        }

        [Fact]
        public void Send_FromTheMainWindow_ReachesThePeer_AndItsReplyIsListedUnderItsEvent()
        {
            // The five-second timeout makes Receive throw instead of hanging if the datagram never
            // arrives.
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)) { Client = { ReceiveTimeout = 5000 } })
            using (Form_Main main = new Form_Main())
            {
                main.Show();
                Type(main, "TBox_LocalIP", "127.0.0.1");
                Type(main, "TBox_TargetIP", "127.0.0.1");
                Type(main, "TBox_TargetPort", ((IPEndPoint)peer.Client.LocalEndPoint).Port.ToString());
                Type(main, "TBox_Command", "LOGININFO_BACNET,ok");
                // A local port that another socket holds fails to bind; a later Send on a free port
                // still works.
                using (Socket holder = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { ExclusiveAddressUse = true })
                {
                    holder.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                    Type(main, "TBox_LocalPort", ((IPEndPoint)holder.LocalEndPoint).Port.ToString());
                    // A single press on the held port is expected to show exactly two boxes
                    // captioned Error, and both are closed and counted.
                    Assert.Equal(new[] { "Error", "Error" }, CloseBoxesDuring(() => Press(main, "BTN_Send")));
                }
                Type(main, "TBox_LocalPort", FreePort().ToString());

                Assert.Empty(CloseBoxesDuring(() => Press(main, "BTN_Send")));
                IPEndPoint sender = null;
                // The command goes out as its ASCII bytes with nothing added, and sender captures
                // the handler's endpoint so the reply can be sent back to it.
                Assert.Equal(Encoding.ASCII.GetBytes("LOGININFO_BACNET,ok"), peer.Receive(ref sender));
                // 18 is the byte length of "LOGININFO_BACNET,1": 16 characters before the comma,
                // plus the comma and the digit.
                peer.Send(Encoding.ASCII.GetBytes("LOGININFO_BACNET,1"), 18, sender);

                ListBox list = (ListBox)main.Controls["LBox_ReceivedMessages"];
                // Pumping is required because the line is added through BeginInvoke, which only
                // runs while window messages are processed.
                Pump(5000, () => list.Items.Count > 0);
                Assert.Equal(new object[] { "Login: LOGININFO_BACNET,1" }, list.Items.Cast<object>());
                // A reply that reaches the receiver while the window closes must not hold up Dispose.
                peer.Send(Encoding.ASCII.GetBytes("LOGININFO_BACNET,2"), 18, sender);
                // The pause lets this second reply reach the receiver just before the using block
                // disposes the window, which must still finish.
                Thread.Sleep(300);
            }
        }

        [Fact]
        public void Send_WithABadLocalIPOrPort_WarnsAndSendsNothing()
        {
            // A short timeout lets the final Receive fail quickly when nothing was sent.
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)) { Client = { ReceiveTimeout = 300 } })
            using (Form_Main main = new Form_Main())
            {
                main.Show();
                Type(main, "TBox_TargetIP", "127.0.0.1");
                Type(main, "TBox_TargetPort", ((IPEndPoint)peer.Client.LocalEndPoint).Port.ToString());
                Type(main, "TBox_Command", "LANNOTRA7188E");
                // The first pair has a bad IP and a valid port; the second has a valid IP and a
                // port that is not a number.
                string[][] badLocal = { new[] { "not an ip", "5000" }, new[] { "127.0.0.1", "x" } };

                foreach (string[] local in badLocal)
                {
                    Type(main, "TBox_LocalIP", local[0]);
                    Type(main, "TBox_LocalPort", local[1]);
                    Assert.Equal(new[] { "Invalid" }, CloseBoxesDuring(() => Press(main, "BTN_Send")));
                }
                IPEndPoint sender = null;
                // Receive timing out with a SocketException shows that neither press sent a
                // datagram.
                Assert.Throws<SocketException>(() => peer.Receive(ref sender));
            }
        }

        [Fact]
        public void Handler_SortsEachReplyByItsFirstFields()
        {
            // The expected routing is listed in the assertion: the same first field can reach
            // different events, so MODULEINFO,82 is an import reply while MODULEINFO,83 is a
            // general response.
            string[] messages = { "LANNOTRA7188E,1", "LOGININFO_BACNET,ok", "MODULEINFO,82", "BACNETSERVER,82", "BACNETSERVER,83",
                                  "MODULEINFO,83", "BACNETSERVER,84", "BACNETSERVER" };
            // A concurrent queue is used because the events are raised on the handler's receiving
            // thread, not on this one.
            ConcurrentQueue<string> received = new ConcurrentQueue<string>();
            int port = FreePort();
            using (UdpClientHandler handler = new UdpClientHandler())
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                handler.OnSearchResponseReceived += (m) => received.Enqueue("Search: " + m);
                handler.OnLoginResponseReceived += (m) => received.Enqueue("Login: " + m);
                handler.OnImportToModuleResponseReceived += (m) => received.Enqueue("Import: " + m);
                handler.OnResponseReceived += (m) => received.Enqueue("Response: " + m);
                handler.SetIPaddr_Port("127.0.0.1", port);

                foreach (string message in messages)
                {
                    // ASCII encodes one byte per character, so message.Length is the datagram's
                    // byte count.
                    peer.Send(Encoding.ASCII.GetBytes(message), message.Length, new IPEndPoint(IPAddress.Loopback, port));
                }
                Pump(5000, () => received.Count == messages.Length);

                Assert.Equal(new[] { "Search: LANNOTRA7188E,1", "Login: LOGININFO_BACNET,ok", "Import: MODULEINFO,82", "Import: BACNETSERVER,82",
                                     "Import: BACNETSERVER,83", "Response: MODULEINFO,83", "Response: BACNETSERVER,84", "Response: BACNETSERVER" },
                             received.OrderBy(r => Array.FindIndex(messages, m => r.EndsWith(" " + m))));
            }
        }

        [Fact]
        public void Dispose_WaitsForTheReceiver_AndStopsItWithoutAnErrorBox()
        {
            int port = FreePort();
            // The handler is not in a using block, because its Dispose is the call under test
            // inside CloseBoxesDuring.
            UdpClientHandler handler = new UdpClientHandler();
            ManualResetEventSlim entered = new ManualResetEventSlim();
            bool finished = false, finishedWhenDisposed = false;
            // The callback signals that it has started, then sleeps 300 ms before setting
            // finished, so a Dispose that returns early would read false.
            handler.OnResponseReceived += (m) => { entered.Set(); Thread.Sleep(300); finished = true; };
            handler.SetIPaddr_Port("127.0.0.1", port);
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                peer.Send(new byte[] { 0x41 }, 1, new IPEndPoint(IPAddress.Loopback, port));
            }
            // Waiting until the callback is running makes Dispose overlap with it.
            Assert.True(entered.Wait(5000));

            // finished is copied right after Dispose returns, so it is true only if Dispose waited
            // for the running callback; stopping the receiver must also show no box.
            Assert.Empty(CloseBoxesDuring(() => { handler.Dispose(); finishedWhenDisposed = finished; }));
            Assert.True(finishedWhenDisposed);
        }
    }
}
