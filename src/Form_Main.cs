/*
 * Main window. It owns one UDP handler created in the constructor, and turns each of the handler's
 * four reply events into a labelled line in the received-messages list. The Send button checks the
 * local address and both ports, then sets the handler's local endpoint and sends the command text,
 * so each send applies the endpoint first. The add-server button runs the dialog modally and
 * copies its nodes only when it returns OK. Dispose stops the handler before disposing the
 * designer container.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace GW_24x9M_Utility
{
    public class Form_Main : Form
    {
        /// <summary>
        /// Created once in the constructor and used by every Send and by Dispose; nothing replaces
        /// it, so its event wiring lasts for the life of the window.
        /// </summary>
        UdpClientHandler udpClientHandler;

        public Form_Main()
        {
            InitializeComponent();
            // The handler raises its events on the receiver's thread, so each one is marshalled
            // to this form before the list is touched.
            udpClientHandler = new UdpClientHandler();
            // Each line is the label plus the text, so the reply LOGININFO_BACNET,1 on the login
            // event is listed as "Login: LOGININFO_BACNET,1".
            udpClientHandler.OnSearchResponseReceived += (message) => AddReceivedMessage("Search", message);
            udpClientHandler.OnLoginResponseReceived += (message) => AddReceivedMessage("Login", message);
            udpClientHandler.OnImportToModuleResponseReceived += (message) => AddReceivedMessage("Import", message);
            udpClientHandler.OnResponseReceived += (message) => AddReceivedMessage("Response", message);
        }

        private void AddReceivedMessage(string EventName, string Message)
        {
            // BeginInvoke only queues the add and returns, so the receiving thread never waits on
            // the UI thread; the item appears once this form's message loop runs.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                LBox_ReceivedMessages.Items.Add(EventName + ": " + Message);
            }));
        }

        /// <summary>
        /// Opens the dialog and, when it returns OK, copies its finished tree into this window.
        /// </summary>
        private void BTN_AddBACnetServerManually_Click(object sender, EventArgs e)
        {
            using (Form_AddBACnetServerManually form = new Form_AddBACnetServerManually(this))
            {
                // A cancelled or closed dialog leaves the server tree unchanged, and the using
                // block disposes the dialog after its nodes are copied.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (TreeNode node in form.GetAllNodes())
                    {
                        TView_BACnetServers.Nodes.Add(node);
                    }
                }
            }
        }

        private void BTN_Send_Click(object sender, EventArgs e)
        {
            // SetIPaddr_Port parses the local IP itself and would throw on bad text, so both the
            // IP and the ports are checked here first.
            if (!IPAddress.TryParse(TBox_LocalIP.Text, out _))
            {
                MessageBox.Show($"The \"Local IP address\" field is NOT a valid IP address. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!int.TryParse(TBox_LocalPort.Text, out int LocalPortValue))
            {
                MessageBox.Show($"The \"Local Port\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!int.TryParse(TBox_TargetPort.Text, out int TargetPortValue))
            {
                MessageBox.Show($"The \"Target Port\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The local endpoint is set before SendTo on every press, so a local port changed
            // since the last send is applied before the datagram goes out.
            udpClientHandler.SetIPaddr_Port(TBox_LocalIP.Text, LocalPortValue);
            udpClientHandler.SendTo(TBox_Command.Text, TBox_TargetIP.Text, TargetPortValue);
        }

        /// <summary>
        /// Stops the UDP receiver and disposes the designer's component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                udpClientHandler.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless other code sets it, and
        /// the null check in Dispose covers that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView TView_BACnetServers;
        private System.Windows.Forms.Button BTN_AddBACnetServerManually;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TBox_LocalIP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TBox_LocalPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TBox_TargetIP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TBox_TargetPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TBox_Command;
        private System.Windows.Forms.Button BTN_Send;
        private System.Windows.Forms.ListBox LBox_ReceivedMessages;

        /// <summary>
        /// The Name given to each control here is the key the tests pass to Controls[name], so
        /// renaming a control also changes how the tests find it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TView_BACnetServers = new System.Windows.Forms.TreeView();
            this.BTN_AddBACnetServerManually = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.TBox_LocalIP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TBox_LocalPort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TBox_TargetIP = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TBox_TargetPort = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TBox_Command = new System.Windows.Forms.TextBox();
            this.BTN_Send = new System.Windows.Forms.Button();
            this.LBox_ReceivedMessages = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Added BACnet Servers";
            // 
            // TView_BACnetServers
            // 
            this.TView_BACnetServers.Location = new System.Drawing.Point(12, 36);
            this.TView_BACnetServers.Name = "TView_BACnetServers";
            this.TView_BACnetServers.Size = new System.Drawing.Size(359, 353);
            this.TView_BACnetServers.TabIndex = 1;
            // 
            // BTN_AddBACnetServerManually
            // 
            this.BTN_AddBACnetServerManually.Location = new System.Drawing.Point(12, 395);
            this.BTN_AddBACnetServerManually.Name = "BTN_AddBACnetServerManually";
            this.BTN_AddBACnetServerManually.Size = new System.Drawing.Size(200, 43);
            this.BTN_AddBACnetServerManually.TabIndex = 2;
            this.BTN_AddBACnetServerManually.Text = "Add BACnet Server Manually";
            this.BTN_AddBACnetServerManually.UseVisualStyleBackColor = true;
            this.BTN_AddBACnetServerManually.Click += new System.EventHandler(this.BTN_AddBACnetServerManually_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(390, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Local IP : ";
            // 
            // TBox_LocalIP
            // 
            this.TBox_LocalIP.Location = new System.Drawing.Point(480, 36);
            this.TBox_LocalIP.Name = "TBox_LocalIP";
            this.TBox_LocalIP.Size = new System.Drawing.Size(144, 22);
            this.TBox_LocalIP.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(630, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Port : ";
            // 
            // TBox_LocalPort
            // 
            this.TBox_LocalPort.Location = new System.Drawing.Point(676, 36);
            this.TBox_LocalPort.Name = "TBox_LocalPort";
            this.TBox_LocalPort.Size = new System.Drawing.Size(80, 22);
            this.TBox_LocalPort.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(390, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "Target IP : ";
            // 
            // TBox_TargetIP
            // 
            this.TBox_TargetIP.Location = new System.Drawing.Point(480, 64);
            this.TBox_TargetIP.Name = "TBox_TargetIP";
            this.TBox_TargetIP.Size = new System.Drawing.Size(144, 22);
            this.TBox_TargetIP.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(630, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "Port : ";
            // 
            // TBox_TargetPort
            // 
            this.TBox_TargetPort.Location = new System.Drawing.Point(676, 64);
            this.TBox_TargetPort.Name = "TBox_TargetPort";
            this.TBox_TargetPort.Size = new System.Drawing.Size(80, 22);
            this.TBox_TargetPort.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(390, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "Command : ";
            // 
            // TBox_Command
            // 
            this.TBox_Command.Location = new System.Drawing.Point(480, 92);
            this.TBox_Command.Name = "TBox_Command";
            this.TBox_Command.Size = new System.Drawing.Size(196, 22);
            this.TBox_Command.TabIndex = 12;
            // 
            // BTN_Send
            // 
            this.BTN_Send.Location = new System.Drawing.Point(682, 90);
            this.BTN_Send.Name = "BTN_Send";
            this.BTN_Send.Size = new System.Drawing.Size(74, 25);
            this.BTN_Send.TabIndex = 13;
            this.BTN_Send.Text = "Send";
            this.BTN_Send.UseVisualStyleBackColor = true;
            this.BTN_Send.Click += new System.EventHandler(this.BTN_Send_Click);
            // 
            // LBox_ReceivedMessages
            // 
            this.LBox_ReceivedMessages.Location = new System.Drawing.Point(390, 124);
            this.LBox_ReceivedMessages.Name = "LBox_ReceivedMessages";
            this.LBox_ReceivedMessages.Size = new System.Drawing.Size(366, 314);
            this.LBox_ReceivedMessages.TabIndex = 14;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 450);
            this.Controls.Add(this.LBox_ReceivedMessages);
            this.Controls.Add(this.BTN_Send);
            this.Controls.Add(this.TBox_Command);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TBox_TargetPort);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TBox_TargetIP);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TBox_LocalPort);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TBox_LocalIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BTN_AddBACnetServerManually);
            this.Controls.Add(this.TView_BACnetServers);
            this.Controls.Add(this.label1);
            this.Name = "Form_Main";
            this.Text = "GW-24x9M Utility";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
