/*
 * Implements a modal WinForms dialog for entering a BACnet/IP server by hand. The user types an IP
 * address and port, plus a start index and object count for each of nine object types, then
 * presses Create Server. The click handler checks every field, adds one device node for the IP,
 * and adds one child node per requested object instance to the tree on the right. Devices are
 * matched by IP alone and objects by their display text, so repeated clicks only add new entries.
 * After the dialog closes with OK, the caller reads a detached copy of the tree through
 * GetAllNodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GW_24x9M_Utility;
using Newtonsoft.Json.Linq;

namespace GW_24x9M_Utility
{
    /// <summary>
    /// Devices are root nodes of TView_BACnetObjs and objects are their direct children. The tree
    /// is never deeper than two levels, which GetAllNodes relies on.
    /// </summary>
    public class Form_AddBACnetServerManually : Form
    {
        /// <summary>
        /// Set once by the constructor to the form that opened this dialog.
        /// </summary>
        Form_Main MainForm;

        /// <summary>
        /// InitializeComponent must run first because it creates every control used on the
        /// following lines.
        /// </summary>
        public Form_AddBACnetServerManually(Form_Main _mainform)
        {
            InitializeComponent();
            MainForm = _mainform;
            // The ImageKey strings assigned to nodes ("AI", "BAC_Server" and so on) resolve
            // against this list, whose key names are set in InitializeComponent.
            TView_BACnetObjs.ImageList = imageListForTreeView;
            // A button with a DialogResult ends a modal ShowDialog with that result, so the caller
            // sees OK when this button is pressed.
            this.BTN_AddServer.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds a root node labelled "Device [ip:port]". The "[ip:" part of that label is what
        /// DeviceExistsInTreeView, BACnetObjectExists and AddObjectToDeviceInTreeView search for.
        /// </summary>
        private void AddDeviceToTreeView(string IPStr, string PortStr, TreeView TargetTreeView)
        {
            // Invoke runs the delegate on the thread that owns the form's handle and waits for it
            // to finish, so the node exists before the caller's next lookup.
            this.Invoke((MethodInvoker)(() =>
            {
                TreeNode newDevice = new TreeNode("Device [" + IPStr + ":" + PortStr + "]");
                newDevice.ImageKey = "BAC_Server";
                newDevice.SelectedImageKey = "BAC_Server";
                // A device's Tag is the boxed int 3, while object nodes hold boxed uint values, so
                // code reading Tag must expect both types.
                newDevice.Tag = 3;
                TargetTreeView.Nodes.Add(newDevice);
            }));
        }

        /// <summary>
        /// Adds one object node under the first device whose label contains "[IPStr:". PortStr is
        /// not used for the match. If no device matches, nothing is added.
        /// </summary>
        private void AddObjectToDeviceInTreeView(string IPStr, string PortStr, uint objectId, uint objectInstance, TreeView TargetTreeView)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                // Only root nodes are scanned, because devices are never nested.
                foreach (TreeNode node in TargetTreeView.Nodes)
                {
                    if (node.Text.StartsWith("Device"))
                    {
                        if (node.Text.Contains("[" + IPStr + ":"))
                        {
                            // This initial text is always replaced by the switch below.
                            TreeNode tmpNode = new TreeNode($"-Instance {objectInstance}");

                            // objectId selects the object type: 0 to 8 cover AI, AO, AV, BI, BO,
                            // BV, MSI, MSO and MSV in that order. These are the same codes passed
                            // by the nine loops in BTN_CreateServer_Click.
                            switch (objectId)
                            {
                                case 0:
                                    tmpNode.Text = $"ANALOG_INPUT-Instance {objectInstance}";
                                    tmpNode.ImageKey = "AI";
                                    tmpNode.SelectedImageKey = "AI";
                                    // The Tag packs instance and type into one number as
                                    // instance*10 + type. For example, AI instance 7 gives 70 and
                                    // BV instance 5 gives 5*10+5 = 55. The last digit recovers the
                                    // type only because type codes stay below 10.
                                    tmpNode.Tag = objectInstance * 10 + 0;
                                    break;
                                case 1:
                                    tmpNode.Text = $"ANALOG_OUTPUT-Instance {objectInstance}";
                                    tmpNode.ImageKey = "AO";
                                    tmpNode.SelectedImageKey = "AO";
                                    tmpNode.Tag = objectInstance * 10 + 1;
                                    break;
                                case 2:
                                    tmpNode.Text = $"ANALOG_VALUE-Instance {objectInstance}";
                                    tmpNode.ImageKey = "AV";
                                    tmpNode.SelectedImageKey = "AV";
                                    tmpNode.Tag = objectInstance * 10 + 2;
                                    break;
                                case 3:
                                    tmpNode.Text = $"BINARY_INPUT-Instance {objectInstance}";
                                    tmpNode.ImageKey = "BI";
                                    tmpNode.SelectedImageKey = "BI";
                                    tmpNode.Tag = objectInstance * 10 + 3;
                                    break;
                                case 4:
                                    tmpNode.Text = $"BINARY_OUTPUT-Instance {objectInstance}";
                                    tmpNode.ImageKey = "BO";
                                    tmpNode.SelectedImageKey = "BO";
                                    tmpNode.Tag = objectInstance * 10 + 4;
                                    break;
                                case 5:
                                    tmpNode.Text = $"BINARY_VALUE-Instance {objectInstance}";
                                    tmpNode.ImageKey = "BV";
                                    tmpNode.SelectedImageKey = "BV";
                                    tmpNode.Tag = objectInstance * 10 + 5;
                                    break;
                                case 6:
                                    tmpNode.Text = $"MULTI_STATE_INPUT-Instance {objectInstance}";
                                    tmpNode.ImageKey = "MSI";
                                    tmpNode.SelectedImageKey = "MSI";
                                    tmpNode.Tag = objectInstance * 10 + 6;
                                    break;
                                case 7:
                                    tmpNode.Text = $"MULTI_STATE_OUTPUT-Instance {objectInstance}";
                                    tmpNode.ImageKey = "MSO";
                                    tmpNode.SelectedImageKey = "MSO";
                                    tmpNode.Tag = objectInstance * 10 + 7;
                                    break;
                                case 8:
                                    tmpNode.Text = $"MULTI_STATE_VALUE-Instance {objectInstance}";
                                    tmpNode.ImageKey = "MSV";
                                    tmpNode.SelectedImageKey = "MSV";
                                    tmpNode.Tag = objectInstance * 10 + 8;
                                    break;

                                // Any objectId above 8 gets a placeholder node whose Tag is 99 and
                                // which carries no instance number.
                                default:
                                    tmpNode.Text = "Unsupported Objects";
                                    tmpNode.ImageKey = "Object_Device";
                                    tmpNode.SelectedImageKey = "Object_Device";
                                    tmpNode.Tag = (uint)(99);
                                    break;
                            }
                            // Duplicates are detected by display text under the same IP. Adding
                            // "ANALOG_INPUT-Instance 3" a second time is skipped, so clicking
                            // Create Server again with the same ranges leaves the tree unchanged.
                            if (BACnetObjectExists(IPStr, tmpNode.Text, TargetTreeView))
                            {
                                // This break leaves the foreach over devices, so the node is
                                // discarded.
                                break;
                            }

                            // Codes 0 to 8 pass this check, and so does 9, which comes from the
                            // default branch.
                            if (objectId <= 9)
                            {
                                node.Nodes.Add(tmpNode);
                            }
                            // Stops after the first matching device, so at most one node is added
                            // per call.
                            break;
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Reads the tree without Invoke, which works because its only caller is a button handler
        /// already running on the UI thread.
        /// </summary>
        private bool DeviceExistsInTreeView(string IPStr, TreeView TargetTreeView)
        {
            foreach (TreeNode node in TargetTreeView.Nodes)
            {
                if (node.Text.StartsWith("Device"))
                {
                    if (node.Text.Contains("[" + IPStr + ":"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Compares NodeName exactly against the children of every device whose label contains
        /// "[IPStr:", and returns true on the first hit.
        /// </summary>
        private bool BACnetObjectExists(string IPStr, string NodeName, TreeView TargetTreeView)
        {
            foreach (TreeNode node in TargetTreeView.Nodes)
            {
                if (node.Text.StartsWith("Device"))
                {
                    if (node.Text.Contains("[" + IPStr + ":"))
                    {
                        foreach (TreeNode subNode in node.Nodes)
                        {
                            if (subNode.Text == NodeName)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the result as OK and closes the dialog, leaving the tree contents for the caller
        /// to collect with GetAllNodes.
        /// </summary>
        private void BTN_AddServer_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Validates the fields in screen order and stops at the first bad one with a warning,
        /// before any tree change. A partly invalid form therefore adds nothing.
        /// </summary>
        private void BTN_CreateServer_Click(object sender, EventArgs e)
        {
            // TryParse rejects text that is not an address. Three specific addresses are then
            // refused by comparing the text exactly as typed.
            if (!IPAddress.TryParse(TBox_ServerIP.Text, out _) || TBox_ServerIP.Text == "0.0.0.0" || TBox_ServerIP.Text == "1.1.1.1" || TBox_ServerIP.Text == "255.255.255.255")
            {
                MessageBox.Show($"The \"BACnet Server IP address\" field is NOT a valid IP address. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Parsing as uint rejects negative numbers and any non-numeric text. A port of 0
            // passes both checks.
            if (!uint.TryParse(TBox_ServerPort.Text, out uint targetServerPortValue))
            {
                MessageBox.Show($"The \"BACnet Server Port\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // IPEndPoint.MaxPort is 65535, so the accepted range is 0 to 65535.
                if (targetServerPortValue > IPEndPoint.MaxPort)
                {
                    MessageBox.Show($"The \"BACnet Server Port\" filed is grater than 65535. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Each start index and count must parse as an unsigned integer. A count of 0 simply
            // skips that object type.
            if (!uint.TryParse(TBox_AI_StartIndex.Text, out uint TargetAI_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of AI object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_AI_ObjectCount.Text, out uint TargetAI_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of AI object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_AO_StartIndex.Text, out uint TargetAO_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of AO object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_AO_ObjectCount.Text, out uint TargetAO_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of AO object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_AV_StartIndex.Text, out uint TargetAV_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of AV object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_AV_ObjectCount.Text, out uint TargetAV_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of AV object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_BI_StartIndex.Text, out uint TargetBI_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of BI object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_BI_ObjectCount.Text, out uint TargetBI_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of BI object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_BO_StartIndex.Text, out uint TargetBO_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of BO object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_BO_ObjectCount.Text, out uint TargetBO_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of BO object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }



            if (!uint.TryParse(TBox_BV_StartIndex.Text, out uint TargetBV_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of BV object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_BV_ObjectCount.Text, out uint TargetBV_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of BV object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_MSI_StartIndex.Text, out uint TargetMSI_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of MSI object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_MSI_ObjectCount.Text, out uint TargetMSI_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of MSI object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_MSO_StartIndex.Text, out uint TargetMSO_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of MSO object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_MSO_ObjectCount.Text, out uint TargetMSO_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of MSO object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (!uint.TryParse(TBox_MSV_StartIndex.Text, out uint TargetMSV_StartIndex))
            {
                MessageBox.Show($"The \"Start Index of MSV object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!uint.TryParse(TBox_MSV_ObjectCount.Text, out uint TargetMSV_ObjectCount))
            {
                MessageBox.Show($"The \"Object Count of MSV object\" field is NOT a number. Please check your input.", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A device node is created only when no device with this IP exists and at least one
            // count is nonzero. If every count is zero, the tree does not change.
            if (!DeviceExistsInTreeView(TBox_ServerIP.Text, TView_BACnetObjs))
            {
                if (TargetAI_ObjectCount != 0 || TargetAO_ObjectCount != 0 || TargetAV_ObjectCount != 0 ||
                    TargetBI_ObjectCount != 0 || TargetBO_ObjectCount != 0 || TargetBV_ObjectCount != 0 ||
                    TargetMSI_ObjectCount != 0 || TargetMSO_ObjectCount != 0 || TargetMSV_ObjectCount != 0)
                {
                    AddDeviceToTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, TView_BACnetObjs);
                }
            }

            // Each loop adds count consecutive instances starting at the given index. For example,
            // AI start 3 with count 2 adds "ANALOG_INPUT-Instance 3" and "ANALOG_INPUT-Instance
            // 4".
            for (uint index = 0; index < TargetAI_ObjectCount; index++)
            {
                // Because devices are matched by IP only, an IP that already exists with a
                // different port gets its objects under the existing node, and that node's label
                // keeps the first port.
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 0, (TargetAI_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetAO_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 1, (TargetAO_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetAV_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 2, (TargetAV_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetBI_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 3, (TargetBI_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetBO_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 4, (TargetBO_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetBV_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 5, (TargetBV_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetMSI_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 6, (TargetMSI_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetMSO_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 7, (TargetMSO_StartIndex + index), TView_BACnetObjs);

            }
            for (uint index = 0; index < TargetMSV_ObjectCount; index++)
            {
                AddObjectToDeviceInTreeView(TBox_ServerIP.Text, TBox_ServerPort.Text, 8, (TargetMSV_StartIndex + index), TView_BACnetObjs);

            }
        }

        /// <summary>
        /// Removes every device and object node. The next Create Server click starts from an empty
        /// tree.
        /// </summary>
        private void BTN_ClearAllObjects_Click(object sender, EventArgs e)
        {
            TView_BACnetObjs.Nodes.Clear();
        }


        /// <summary>
        /// Returns new TreeNode objects that mirror the two tree levels. A TreeNode still attached
        /// to one TreeView cannot be added to another, so the caller gets copies that are free to
        /// insert elsewhere.
        /// </summary>
        public List<TreeNode> GetAllNodes()
        {
            List<TreeNode> allNodes = new List<TreeNode>();

            foreach (TreeNode node in TView_BACnetObjs.Nodes)
            {
                // Only Text, ImageKey, SelectedImageKey and Tag are copied. Other node properties
                // are left at their defaults.
                TreeNode newNode = new TreeNode(node.Text);
                newNode.ImageKey = node.ImageKey;
                newNode.SelectedImageKey = node.SelectedImageKey;
                // The Tag reference itself is shared. That is harmless here because the tags are
                // boxed numbers.
                newNode.Tag = node.Tag;
                // Only direct children are copied, which covers everything this form creates.
                foreach (TreeNode subNode in node.Nodes)
                {
                    TreeNode newSubNode = new TreeNode(subNode.Text);
                    newSubNode.ImageKey = subNode.ImageKey;
                    newSubNode.SelectedImageKey = subNode.SelectedImageKey;
                    newSubNode.Tag = subNode.Tag;

                    newNode.Nodes.Add(newSubNode);
                }
                allNodes.Add(newNode);
            }

            // The list holds one entry per device in tree order. It is empty if the tree is empty.
            return allNodes;
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the image list, and then lets
        /// the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container passed to the ImageList constructor, so disposing it also disposes the image
        /// list.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TBox_ServerIP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TBox_ServerPort;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds the devices and objects built by Create Server. It is the only state that
        /// GetAllNodes reads.
        /// </summary>
        private System.Windows.Forms.TreeView TView_BACnetObjs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TBox_AI_StartIndex;
        private System.Windows.Forms.TextBox TBox_AI_ObjectCount;
        private System.Windows.Forms.TextBox TBox_AO_ObjectCount;
        private System.Windows.Forms.TextBox TBox_AO_StartIndex;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TBox_AV_ObjectCount;
        private System.Windows.Forms.TextBox TBox_AV_StartIndex;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TBox_BV_ObjectCount;
        private System.Windows.Forms.TextBox TBox_BV_StartIndex;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TBox_BO_ObjectCount;
        private System.Windows.Forms.TextBox TBox_BO_StartIndex;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TBox_BI_ObjectCount;
        private System.Windows.Forms.TextBox TBox_BI_StartIndex;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TBox_MSV_ObjectCount;
        private System.Windows.Forms.TextBox TBox_MSV_StartIndex;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox TBox_MSO_ObjectCount;
        private System.Windows.Forms.TextBox TBox_MSO_StartIndex;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox TBox_MSI_ObjectCount;
        private System.Windows.Forms.TextBox TBox_MSI_StartIndex;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button BTN_CreateServer;
        private System.Windows.Forms.Button BTN_AddServer;
        /// <summary>
        /// Image strip loaded from the form's resources, with key names assigned by index in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList imageListForTreeView;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button BTN_ClearAllObjects;

        /// <summary>
        /// Creates and positions every control, fills text boxes with "0" defaults, wires the three
        /// button Click handlers and loads the image list and icon from resources. SuspendLayout
        /// and ResumeLayout bracket these changes so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AddBACnetServerManually));
            this.label1 = new System.Windows.Forms.Label();
            this.TBox_ServerIP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TBox_ServerPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TView_BACnetObjs = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TBox_AI_StartIndex = new System.Windows.Forms.TextBox();
            this.TBox_AI_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_AO_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_AO_StartIndex = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TBox_AV_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_AV_StartIndex = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TBox_BV_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_BV_StartIndex = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TBox_BO_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_BO_StartIndex = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TBox_BI_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_BI_StartIndex = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TBox_MSV_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_MSV_StartIndex = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TBox_MSO_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_MSO_StartIndex = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.TBox_MSI_ObjectCount = new System.Windows.Forms.TextBox();
            this.TBox_MSI_StartIndex = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.BTN_CreateServer = new System.Windows.Forms.Button();
            this.BTN_AddServer = new System.Windows.Forms.Button();
            this.imageListForTreeView = new System.Windows.Forms.ImageList(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.BTN_ClearAllObjects = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "BACnet Server IP address: ";
            // 
            // TBox_ServerIP
            // 
            this.TBox_ServerIP.Location = new System.Drawing.Point(147, 26);
            this.TBox_ServerIP.Name = "TBox_ServerIP";
            this.TBox_ServerIP.Size = new System.Drawing.Size(144, 22);
            this.TBox_ServerIP.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(39, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "BACnet Server Port : ";
            // 
            // TBox_ServerPort
            // 
            this.TBox_ServerPort.Location = new System.Drawing.Point(147, 54);
            this.TBox_ServerPort.Name = "TBox_ServerPort";
            this.TBox_ServerPort.Size = new System.Drawing.Size(144, 22);
            this.TBox_ServerPort.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label3.Location = new System.Drawing.Point(16, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "AI Objects : ";
            // 
            // TView_BACnetObjs
            // 
            this.TView_BACnetObjs.AllowDrop = true;
            this.TView_BACnetObjs.Location = new System.Drawing.Point(429, 36);
            this.TView_BACnetObjs.Name = "TView_BACnetObjs";
            this.TView_BACnetObjs.Size = new System.Drawing.Size(359, 328);
            this.TView_BACnetObjs.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(105, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "Start Index";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(206, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "Object Count";
            // 
            // TBox_AI_StartIndex
            // 
            this.TBox_AI_StartIndex.Location = new System.Drawing.Point(85, 118);
            this.TBox_AI_StartIndex.Name = "TBox_AI_StartIndex";
            this.TBox_AI_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_AI_StartIndex.TabIndex = 8;
            this.TBox_AI_StartIndex.Text = "0";
            // 
            // TBox_AI_ObjectCount
            // 
            this.TBox_AI_ObjectCount.Location = new System.Drawing.Point(191, 118);
            this.TBox_AI_ObjectCount.Name = "TBox_AI_ObjectCount";
            this.TBox_AI_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_AI_ObjectCount.TabIndex = 9;
            this.TBox_AI_ObjectCount.Text = "0";
            // 
            // TBox_AO_ObjectCount
            // 
            this.TBox_AO_ObjectCount.Location = new System.Drawing.Point(191, 146);
            this.TBox_AO_ObjectCount.Name = "TBox_AO_ObjectCount";
            this.TBox_AO_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_AO_ObjectCount.TabIndex = 12;
            this.TBox_AO_ObjectCount.Text = "0";
            // 
            // TBox_AO_StartIndex
            // 
            this.TBox_AO_StartIndex.Location = new System.Drawing.Point(85, 146);
            this.TBox_AO_StartIndex.Name = "TBox_AO_StartIndex";
            this.TBox_AO_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_AO_StartIndex.TabIndex = 11;
            this.TBox_AO_StartIndex.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label6.Location = new System.Drawing.Point(12, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "AO Objects : ";
            // 
            // TBox_AV_ObjectCount
            // 
            this.TBox_AV_ObjectCount.Location = new System.Drawing.Point(191, 174);
            this.TBox_AV_ObjectCount.Name = "TBox_AV_ObjectCount";
            this.TBox_AV_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_AV_ObjectCount.TabIndex = 15;
            this.TBox_AV_ObjectCount.Text = "0";
            // 
            // TBox_AV_StartIndex
            // 
            this.TBox_AV_StartIndex.Location = new System.Drawing.Point(85, 174);
            this.TBox_AV_StartIndex.Name = "TBox_AV_StartIndex";
            this.TBox_AV_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_AV_StartIndex.TabIndex = 14;
            this.TBox_AV_StartIndex.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label7.Location = new System.Drawing.Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "AV Objects : ";
            // 
            // TBox_BV_ObjectCount
            // 
            this.TBox_BV_ObjectCount.Location = new System.Drawing.Point(191, 258);
            this.TBox_BV_ObjectCount.Name = "TBox_BV_ObjectCount";
            this.TBox_BV_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_BV_ObjectCount.TabIndex = 24;
            this.TBox_BV_ObjectCount.Text = "0";
            // 
            // TBox_BV_StartIndex
            // 
            this.TBox_BV_StartIndex.Location = new System.Drawing.Point(85, 258);
            this.TBox_BV_StartIndex.Name = "TBox_BV_StartIndex";
            this.TBox_BV_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_BV_StartIndex.TabIndex = 23;
            this.TBox_BV_StartIndex.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label8.Location = new System.Drawing.Point(12, 261);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "BV Objects : ";
            // 
            // TBox_BO_ObjectCount
            // 
            this.TBox_BO_ObjectCount.Location = new System.Drawing.Point(191, 230);
            this.TBox_BO_ObjectCount.Name = "TBox_BO_ObjectCount";
            this.TBox_BO_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_BO_ObjectCount.TabIndex = 21;
            this.TBox_BO_ObjectCount.Text = "0";
            // 
            // TBox_BO_StartIndex
            // 
            this.TBox_BO_StartIndex.Location = new System.Drawing.Point(85, 230);
            this.TBox_BO_StartIndex.Name = "TBox_BO_StartIndex";
            this.TBox_BO_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_BO_StartIndex.TabIndex = 20;
            this.TBox_BO_StartIndex.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label9.Location = new System.Drawing.Point(12, 233);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "BO Objects : ";
            // 
            // TBox_BI_ObjectCount
            // 
            this.TBox_BI_ObjectCount.Location = new System.Drawing.Point(191, 202);
            this.TBox_BI_ObjectCount.Name = "TBox_BI_ObjectCount";
            this.TBox_BI_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_BI_ObjectCount.TabIndex = 18;
            this.TBox_BI_ObjectCount.Text = "0";
            // 
            // TBox_BI_StartIndex
            // 
            this.TBox_BI_StartIndex.Location = new System.Drawing.Point(85, 202);
            this.TBox_BI_StartIndex.Name = "TBox_BI_StartIndex";
            this.TBox_BI_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_BI_StartIndex.TabIndex = 17;
            this.TBox_BI_StartIndex.Text = "0";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label10.Location = new System.Drawing.Point(16, 205);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "BI Objects : ";
            // 
            // TBox_MSV_ObjectCount
            // 
            this.TBox_MSV_ObjectCount.Location = new System.Drawing.Point(191, 342);
            this.TBox_MSV_ObjectCount.Name = "TBox_MSV_ObjectCount";
            this.TBox_MSV_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_MSV_ObjectCount.TabIndex = 33;
            this.TBox_MSV_ObjectCount.Text = "0";
            // 
            // TBox_MSV_StartIndex
            // 
            this.TBox_MSV_StartIndex.Location = new System.Drawing.Point(85, 342);
            this.TBox_MSV_StartIndex.Name = "TBox_MSV_StartIndex";
            this.TBox_MSV_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_MSV_StartIndex.TabIndex = 32;
            this.TBox_MSV_StartIndex.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label11.Location = new System.Drawing.Point(3, 345);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(82, 13);
            this.label11.TabIndex = 31;
            this.label11.Text = "MSV Objects : ";
            // 
            // TBox_MSO_ObjectCount
            // 
            this.TBox_MSO_ObjectCount.Location = new System.Drawing.Point(191, 314);
            this.TBox_MSO_ObjectCount.Name = "TBox_MSO_ObjectCount";
            this.TBox_MSO_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_MSO_ObjectCount.TabIndex = 30;
            this.TBox_MSO_ObjectCount.Text = "0";
            // 
            // TBox_MSO_StartIndex
            // 
            this.TBox_MSO_StartIndex.Location = new System.Drawing.Point(85, 314);
            this.TBox_MSO_StartIndex.Name = "TBox_MSO_StartIndex";
            this.TBox_MSO_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_MSO_StartIndex.TabIndex = 29;
            this.TBox_MSO_StartIndex.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label12.Location = new System.Drawing.Point(3, 317);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 13);
            this.label12.TabIndex = 28;
            this.label12.Text = "MSO Objects : ";
            // 
            // TBox_MSI_ObjectCount
            // 
            this.TBox_MSI_ObjectCount.Location = new System.Drawing.Point(191, 286);
            this.TBox_MSI_ObjectCount.Name = "TBox_MSI_ObjectCount";
            this.TBox_MSI_ObjectCount.Size = new System.Drawing.Size(100, 22);
            this.TBox_MSI_ObjectCount.TabIndex = 27;
            this.TBox_MSI_ObjectCount.Text = "0";
            // 
            // TBox_MSI_StartIndex
            // 
            this.TBox_MSI_StartIndex.Location = new System.Drawing.Point(85, 286);
            this.TBox_MSI_StartIndex.Name = "TBox_MSI_StartIndex";
            this.TBox_MSI_StartIndex.Size = new System.Drawing.Size(100, 22);
            this.TBox_MSI_StartIndex.TabIndex = 26;
            this.TBox_MSI_StartIndex.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label13.Location = new System.Drawing.Point(8, 289);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "MSI Objects : ";
            // 
            // BTN_CreateServer
            // 
            this.BTN_CreateServer.Location = new System.Drawing.Point(305, 167);
            this.BTN_CreateServer.Name = "BTN_CreateServer";
            this.BTN_CreateServer.Size = new System.Drawing.Size(105, 51);
            this.BTN_CreateServer.TabIndex = 34;
            this.BTN_CreateServer.Text = "Create Server\r\n========>";
            this.BTN_CreateServer.UseVisualStyleBackColor = true;
            this.BTN_CreateServer.Click += new System.EventHandler(this.BTN_CreateServer_Click);
            // 
            // BTN_AddServer
            // 
            this.BTN_AddServer.Location = new System.Drawing.Point(652, 395);
            this.BTN_AddServer.Name = "BTN_AddServer";
            this.BTN_AddServer.Size = new System.Drawing.Size(136, 43);
            this.BTN_AddServer.TabIndex = 35;
            this.BTN_AddServer.Text = "Add Server and Close";
            this.BTN_AddServer.UseVisualStyleBackColor = true;
            this.BTN_AddServer.Click += new System.EventHandler(this.BTN_AddServer_Click);
            // 
            // imageListForTreeView
            // 
            this.imageListForTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForTreeView.ImageStream")));
            this.imageListForTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListForTreeView.Images.SetKeyName(0, "AI");
            this.imageListForTreeView.Images.SetKeyName(1, "AO");
            this.imageListForTreeView.Images.SetKeyName(2, "AV");
            this.imageListForTreeView.Images.SetKeyName(3, "BI");
            this.imageListForTreeView.Images.SetKeyName(4, "BO");
            this.imageListForTreeView.Images.SetKeyName(5, "BV");
            this.imageListForTreeView.Images.SetKeyName(6, "BAC_Server");
            this.imageListForTreeView.Images.SetKeyName(7, "Object_Device");
            this.imageListForTreeView.Images.SetKeyName(8, "Delete");
            this.imageListForTreeView.Images.SetKeyName(9, "MSI");
            this.imageListForTreeView.Images.SetKeyName(10, "MSO");
            this.imageListForTreeView.Images.SetKeyName(11, "MSV");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(513, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(193, 19);
            this.label14.TabIndex = 36;
            this.label14.Text = "Added BACnet Objects";
            // 
            // BTN_ClearAllObjects
            // 
            this.BTN_ClearAllObjects.Location = new System.Drawing.Point(429, 370);
            this.BTN_ClearAllObjects.Name = "BTN_ClearAllObjects";
            this.BTN_ClearAllObjects.Size = new System.Drawing.Size(110, 23);
            this.BTN_ClearAllObjects.TabIndex = 37;
            this.BTN_ClearAllObjects.Text = "Clear All Objects";
            this.BTN_ClearAllObjects.UseVisualStyleBackColor = true;
            this.BTN_ClearAllObjects.Click += new System.EventHandler(this.BTN_ClearAllObjects_Click);
            // 
            // Form_AddBACnetServerManually
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.BTN_ClearAllObjects);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.BTN_AddServer);
            this.Controls.Add(this.BTN_CreateServer);
            this.Controls.Add(this.TBox_MSV_ObjectCount);
            this.Controls.Add(this.TBox_MSV_StartIndex);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.TBox_MSO_ObjectCount);
            this.Controls.Add(this.TBox_MSO_StartIndex);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.TBox_MSI_ObjectCount);
            this.Controls.Add(this.TBox_MSI_StartIndex);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.TBox_BV_ObjectCount);
            this.Controls.Add(this.TBox_BV_StartIndex);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.TBox_BO_ObjectCount);
            this.Controls.Add(this.TBox_BO_StartIndex);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.TBox_BI_ObjectCount);
            this.Controls.Add(this.TBox_BI_StartIndex);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.TBox_AV_ObjectCount);
            this.Controls.Add(this.TBox_AV_StartIndex);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.TBox_AO_ObjectCount);
            this.Controls.Add(this.TBox_AO_StartIndex);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TBox_AI_ObjectCount);
            this.Controls.Add(this.TBox_AI_StartIndex);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TView_BACnetObjs);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TBox_ServerPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TBox_ServerIP);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_AddBACnetServerManually";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add BACnet/IP Server Manually";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
