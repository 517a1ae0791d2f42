/*
 * Shows one camera node's identity and network settings beside its host adapter's, and lets the
 * user write a new IP address and subnet mask to the camera. Assigning Subject fills the text
 * boxes through OnRefresh. The update button then runs a chain of checks on the edited text, and
 * each failed check restores the camera's values and stops. Conflict detection is left to whoever
 * subscribes to ValidateAddress, and ValidatedEvent tells subscribers that a write was attempted.
 * The feature button fetches a text snapshot for the camera by MAC address and shows it in a
 * separate window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Cognex.GigE
{
	/// <summary>
	/// Keeps no camera state beyond mSubject. Each handler re-reads the CogGigECamera from
	/// mSubject.Common, so Subject must be set before either button is used.
	/// </summary>
	public class CogCameraDisplay : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owns toolTip1, which is constructed with this container, so disposing the container
		/// disposes the tooltip as well.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtHostIPAddress;
		private System.Windows.Forms.TextBox txtHostSubnetMask;
		private System.Windows.Forms.Label lblHostSubnetMask;
		private System.Windows.Forms.Label lblHostIP;
		private System.Windows.Forms.TextBox txtMAC;
		private System.Windows.Forms.TextBox txtSerial;
		private System.Windows.Forms.TextBox txtModel;
		private System.Windows.Forms.TextBox txtVendor;
		private System.Windows.Forms.Label lblMac;
		private System.Windows.Forms.Label lblSerial;
		private System.Windows.Forms.Label lblModel;
		private System.Windows.Forms.Label lblVendor;
		private System.Windows.Forms.Label lblSubnetMask;
		private System.Windows.Forms.TextBox txtIPAddress;
		private System.Windows.Forms.Label lblIPaddress;
		private System.Windows.Forms.TextBox txtSubnetMask;
		private System.Windows.Forms.Label lblSubnet;
		private System.Windows.Forms.TextBox txtSubnet;
		private System.Windows.Forms.TextBox txtHostSubnet;
		private System.Windows.Forms.Label lblHostSubnet;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnShowFeature;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnSetCameraAddress;
		private System.Windows.Forms.ToolTip toolTip1;

		#region Component Designer generated code
		
		/// <summary>
		/// The container is disposed only on explicit disposal; a finalizer call skips managed
		/// cleanup and goes straight to the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two group boxes: camera information, where only the IP and mask boxes (tab
		/// indices 7 and 8) are editable, and the feature-snapshot button below it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.txtHostIPAddress = new System.Windows.Forms.TextBox();
            this.txtHostSubnetMask = new System.Windows.Forms.TextBox();
            this.lblHostSubnetMask = new System.Windows.Forms.Label();
            this.lblHostIP = new System.Windows.Forms.Label();
            this.txtMAC = new System.Windows.Forms.TextBox();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.txtVendor = new System.Windows.Forms.TextBox();
            this.lblMac = new System.Windows.Forms.Label();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblVendor = new System.Windows.Forms.Label();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPaddress = new System.Windows.Forms.Label();
            this.txtSubnetMask = new System.Windows.Forms.TextBox();
            this.lblSubnet = new System.Windows.Forms.Label();
            this.txtSubnet = new System.Windows.Forms.TextBox();
            this.txtHostSubnet = new System.Windows.Forms.TextBox();
            this.lblHostSubnet = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnShowFeature = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSetCameraAddress = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtHostIPAddress
            // 
            this.txtHostIPAddress.Location = new System.Drawing.Point(112, 125);
            this.txtHostIPAddress.Name = "txtHostIPAddress";
            this.txtHostIPAddress.ReadOnly = true;
            this.txtHostIPAddress.Size = new System.Drawing.Size(117, 20);
            this.txtHostIPAddress.TabIndex = 4;
            // 
            // txtHostSubnetMask
            // 
            this.txtHostSubnetMask.Location = new System.Drawing.Point(112, 147);
            this.txtHostSubnetMask.Name = "txtHostSubnetMask";
            this.txtHostSubnetMask.ReadOnly = true;
            this.txtHostSubnetMask.Size = new System.Drawing.Size(117, 20);
            this.txtHostSubnetMask.TabIndex = 5;
            // 
            // lblHostSubnetMask
            // 
            this.lblHostSubnetMask.Location = new System.Drawing.Point(12, 151);
            this.lblHostSubnetMask.Name = "lblHostSubnetMask";
            this.lblHostSubnetMask.Size = new System.Drawing.Size(98, 13);
            this.lblHostSubnetMask.TabIndex = 25;
            this.lblHostSubnetMask.Text = "Host subnet mask:";
            this.lblHostSubnetMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHostIP
            // 
            this.lblHostIP.Location = new System.Drawing.Point(12, 129);
            this.lblHostIP.Name = "lblHostIP";
            this.lblHostIP.Size = new System.Drawing.Size(86, 13);
            this.lblHostIP.TabIndex = 23;
            this.lblHostIP.Text = "Host IP address:";
            this.lblHostIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMAC
            // 
            this.txtMAC.Location = new System.Drawing.Point(101, 95);
            this.txtMAC.Name = "txtMAC";
            this.txtMAC.ReadOnly = true;
            this.txtMAC.Size = new System.Drawing.Size(128, 20);
            this.txtMAC.TabIndex = 3;
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(101, 71);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(128, 20);
            this.txtSerial.TabIndex = 2;
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(101, 42);
            this.txtModel.Name = "txtModel";
            this.txtModel.ReadOnly = true;
            this.txtModel.Size = new System.Drawing.Size(128, 20);
            this.txtModel.TabIndex = 1;
            // 
            // txtVendor
            // 
            this.txtVendor.Location = new System.Drawing.Point(101, 18);
            this.txtVendor.Name = "txtVendor";
            this.txtVendor.ReadOnly = true;
            this.txtVendor.Size = new System.Drawing.Size(128, 20);
            this.txtVendor.TabIndex = 0;
            // 
            // lblMac
            // 
            this.lblMac.Location = new System.Drawing.Point(12, 98);
            this.lblMac.Name = "lblMac";
            this.lblMac.Size = new System.Drawing.Size(74, 13);
            this.lblMac.TabIndex = 41;
            this.lblMac.Text = "MAC address:";
            this.lblMac.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(12, 75);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(76, 13);
            this.lblSerial.TabIndex = 40;
            this.lblSerial.Text = "Serial number:";
            this.lblSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModel
            // 
            this.lblModel.Location = new System.Drawing.Point(12, 42);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(74, 20);
            this.lblModel.TabIndex = 39;
            this.lblModel.Text = "Model:";
            this.lblModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVendor
            // 
            this.lblVendor.Location = new System.Drawing.Point(12, 18);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(73, 20);
            this.lblVendor.TabIndex = 37;
            this.lblVendor.Text = "Vendor:";
            this.lblVendor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.Location = new System.Drawing.Point(12, 218);
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.Size = new System.Drawing.Size(76, 22);
            this.lblSubnetMask.TabIndex = 49;
            this.lblSubnetMask.Text = "Subnet mask:";
            this.lblSubnetMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(111, 196);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(117, 20);
            this.txtIPAddress.TabIndex = 7;
            this.txtIPAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIPaddress
            // 
            this.lblIPaddress.Location = new System.Drawing.Point(12, 196);
            this.lblIPaddress.Name = "lblIPaddress";
            this.lblIPaddress.Size = new System.Drawing.Size(85, 20);
            this.lblIPaddress.TabIndex = 48;
            this.lblIPaddress.Text = "IP address:";
            this.lblIPaddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSubnetMask
            // 
            this.txtSubnetMask.Location = new System.Drawing.Point(111, 220);
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.Size = new System.Drawing.Size(117, 20);
            this.txtSubnetMask.TabIndex = 8;
            this.txtSubnetMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSubnet
            // 
            this.lblSubnet.AutoSize = true;
            this.lblSubnet.Location = new System.Drawing.Point(12, 248);
            this.lblSubnet.Name = "lblSubnet";
            this.lblSubnet.Size = new System.Drawing.Size(44, 13);
            this.lblSubnet.TabIndex = 80;
            this.lblSubnet.Text = "Subnet:";
            // 
            // txtSubnet
            // 
            this.txtSubnet.BackColor = System.Drawing.SystemColors.Control;
            this.txtSubnet.Location = new System.Drawing.Point(112, 244);
            this.txtSubnet.Name = "txtSubnet";
            this.txtSubnet.ReadOnly = true;
            this.txtSubnet.Size = new System.Drawing.Size(117, 20);
            this.txtSubnet.TabIndex = 9;
            this.txtSubnet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtHostSubnet
            // 
            this.txtHostSubnet.Location = new System.Drawing.Point(112, 169);
            this.txtHostSubnet.Name = "txtHostSubnet";
            this.txtHostSubnet.ReadOnly = true;
            this.txtHostSubnet.Size = new System.Drawing.Size(117, 20);
            this.txtHostSubnet.TabIndex = 6;
            // 
            // lblHostSubnet
            // 
            this.lblHostSubnet.Location = new System.Drawing.Point(12, 173);
            this.lblHostSubnet.Name = "lblHostSubnet";
            this.lblHostSubnet.Size = new System.Drawing.Size(98, 13);
            this.lblHostSubnet.TabIndex = 82;
            this.lblHostSubnet.Text = "Host subnet:";
            this.lblHostSubnet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnShowFeature);
            this.groupBox1.Location = new System.Drawing.Point(3, 323);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 68);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Camera Feature Display";
            // 
            // btnShowFeature
            // 
            this.btnShowFeature.Location = new System.Drawing.Point(77, 21);
            this.btnShowFeature.Name = "btnShowFeature";
            this.btnShowFeature.Size = new System.Drawing.Size(151, 35);
            this.btnShowFeature.TabIndex = 0;
            this.btnShowFeature.Text = "Show Feature Snapshot";
            this.btnShowFeature.UseVisualStyleBackColor = true;
            this.btnShowFeature.Click += new System.EventHandler(this.btnShowFeature_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSetCameraAddress);
            this.groupBox2.Controls.Add(this.txtHostSubnet);
            this.groupBox2.Controls.Add(this.lblHostSubnet);
            this.groupBox2.Controls.Add(this.lblSubnet);
            this.groupBox2.Controls.Add(this.txtSubnet);
            this.groupBox2.Controls.Add(this.lblSubnetMask);
            this.groupBox2.Controls.Add(this.txtIPAddress);
            this.groupBox2.Controls.Add(this.lblIPaddress);
            this.groupBox2.Controls.Add(this.txtSubnetMask);
            this.groupBox2.Controls.Add(this.txtHostIPAddress);
            this.groupBox2.Controls.Add(this.txtMAC);
            this.groupBox2.Controls.Add(this.txtHostSubnetMask);
            this.groupBox2.Controls.Add(this.txtSerial);
            this.groupBox2.Controls.Add(this.txtModel);
            this.groupBox2.Controls.Add(this.txtVendor);
            this.groupBox2.Controls.Add(this.lblMac);
            this.groupBox2.Controls.Add(this.lblHostSubnetMask);
            this.groupBox2.Controls.Add(this.lblSerial);
            this.groupBox2.Controls.Add(this.lblModel);
            this.groupBox2.Controls.Add(this.lblHostIP);
            this.groupBox2.Controls.Add(this.lblVendor);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(280, 314);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Camera Information";
            // 
            // btnSetCameraAddress
            // 
            this.btnSetCameraAddress.Location = new System.Drawing.Point(77, 270);
            this.btnSetCameraAddress.Name = "btnSetCameraAddress";
            this.btnSetCameraAddress.Size = new System.Drawing.Size(151, 35);
            this.btnSetCameraAddress.TabIndex = 10;
            this.btnSetCameraAddress.Text = "Update Camera Address";
            this.btnSetCameraAddress.UseVisualStyleBackColor = true;
            this.btnSetCameraAddress.Click += new System.EventHandler(this.btnSetCameraAddress_Click);
            // 
            // CogCameraDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "CogCameraDisplay";
            this.Size = new System.Drawing.Size(288, 405);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Event

		/// <summary>
		/// Event handler for when the conflicting camera addresses has been resolved.
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="args">Event args</param>
		public delegate void CheckConflict( object sender, EventArgs args );

		/// <summary>
		/// Multicast list behind ValidatedEvent; the update button raises it with null event args.
		/// </summary>
		private CheckConflict mValidatedHandlers;
		public event CheckConflict ValidatedEvent
		{
			// using syncrhonized in the event handlers will help from having
			//		multiple threads trying to do the
			//		same thing at the same time.  This was implemented because control events
			//		can spawn additional threads.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				mValidatedHandlers +=value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				mValidatedHandlers -=value;
			}

		}

		/// <summary>
		/// Event handler to check if the address is used within the network.
		/// </summary>
		/// <param name="sender">Event's sender</param>
		/// <param name="card">CogGigECamera object to get the subnet</param>
		/// <param name="address">address to be check</param>
		/// <param name="match">address that conflicts with the subject</param>
		public delegate void CheckAddress( object sender, CogGigECamera card, string address, out string match );

		private CheckAddress mValidateAddressHandlers;
		/// <summary>
		/// Subscribers answer through the out parameter. An empty string means no conflict; any
		/// other text is shown as the message and aborts the update.
		/// </summary>
		public event CheckAddress ValidateAddress
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				mValidateAddressHandlers +=value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				mValidateAddressHandlers -=value;
			}

		}
		#endregion
		/// <summary>
		/// TipText runs after InitializeComponent because it references the controls that call
		/// creates.
		/// </summary>
		public CogCameraDisplay()
		{
			InitializeComponent();
			TipText();
		}

		/// <summary>
		/// Current camera node; it stays null until Subject is first assigned.
		/// </summary>
		private CogCameraNode mSubject = null;

		public CogCameraNode Subject
		{
			get
			{
				return mSubject;
			}
			set
			{
				// Assigning the same node reference again does not refresh, so edits in the IP and
				// mask boxes survive it.
				if( mSubject != value )
				{
					mSubject = value;
					OnRefresh();
				}

			}
		}

		/// <summary>
		/// Gives each label and its matching box the same tooltip text, so hovering over either one
		/// shows it.
		/// </summary>
		private void TipText()
		{
			toolTip1.ShowAlways = true;
			// Don't allow the tip to pop up if we move around on the same field too quickly
			toolTip1.ReshowDelay = 0;
			// Always stay at that time while the cursor is on the field
			toolTip1.AutoPopDelay = 20000;
			// Show the tip right away
			toolTip1.InitialDelay  = 0;
			// Balloon style is used whenever IsXP returns false.
			if( !CogGigEHelper.IsXP() )
			{
				toolTip1.IsBalloon = true;
			}
			//vendor
			toolTip1.SetToolTip(this.txtVendor,
				"Camera manufacture's name.");
			toolTip1.SetToolTip(this.lblVendor,
				"Camera manufacture's name.");

			//model
			toolTip1.SetToolTip(this.txtModel,
				"Camera model information.");
			toolTip1.SetToolTip(this.lblModel, 
				"Camera model information.");

			//serial number
			toolTip1.SetToolTip(this.txtSerial,
				"A unique camera serial number. Use this number to distinguish one camera from the others.");
			toolTip1.SetToolTip(this.lblSerial,
				"A unique camera serial number. Use this number to distinguish one camera from the others.");

			//mac
			toolTip1.SetToolTip(this.txtMAC,
				"Shows the physical address of the selected camera.");
			toolTip1.SetToolTip(this.lblMac, 
				"Shows the physical address of the selected camera.");

			//host ip
			toolTip1.SetToolTip(this.txtHostIPAddress,
				"Shows IP address of the host network connection.\nIts format must be 196.123.45.3 and each field cannot exceed 255.");
			toolTip1.SetToolTip(this.lblHostIP,
				"Shows IP address of the host network connection.\nIts format must be 196.123.45.3 and each field cannot exceed 255.");

			//host subnet
			toolTip1.SetToolTip(this.txtHostSubnetMask,
				"Shows Subnet mask of the host network connection.\nIts format must be 255.255.4.3 and each field cannot exceed 255.");
			toolTip1.SetToolTip(this.lblHostSubnetMask,
				"Shows Subnet mask of the host network connection.\nIts format must be 255.255.4.3 and each field cannot exceed 255.");

			//host subnetmask
			toolTip1.SetToolTip( this.txtHostSubnet,
				"Shows the masked value of IP address of the host network connection.\nThe attached camera's Subnet must match with this to acquire images.");
			toolTip1.SetToolTip(this.lblHostSubnet,
				"Shows the masked value of IP address of the host network connection.\nThe attached camera's Subnet must match with this to acquire images.");

			//camera ip
			toolTip1.SetToolTip(this.txtIPAddress,
				"Shows IP address of the selected camera.\nIts format must be 196.123.45.3 and each field cannot exceed 255.");
			toolTip1.SetToolTip(this.lblIPaddress,
				"Shows IP address of the selected camera.\nIts format must be 196.123.45.3 and each field cannot exceed 255.");

			//camera SubnetMask 
			toolTip1.SetToolTip(this.txtSubnetMask,
				"Shows Subnet mask of the selected camera.\nIts format must be 255.255.4.3 and each field cannot exceed 255.");
			toolTip1.SetToolTip(this.lblSubnetMask,
				"Shows Subnet mask of the selected camera.\nIts format must be 255.255.4.3 and each field cannot exceed 255.");

			//camera subnet
			toolTip1.SetToolTip(this.txtSubnet,
				"Shows the masked value of IP address.\nIts Subnet must match with the host's Subnet to acquire images.");
			toolTip1.SetToolTip(this.lblSubnet,
				"Shows the masked value of IP address.\nIts Subnet must match with the host's Subnet to acquire images.");
			
			//button set camera address
			toolTip1.SetToolTip(this.btnSetCameraAddress,
				"Update both IP address and Subnet mask using current settings.");

			//button show feature
			toolTip1.SetToolTip(this.btnShowFeature,
				"Launches a window that lists and describes the features available for the camera and their current settings.");
		}

        /// <summary>
        /// Overwrites every box, including any unsaved edits in the IP and mask boxes, with the
        /// camera's current values.
        /// </summary>
        private void OnRefresh()
        {
            CogGigECamera currentDevice = mSubject.Common as CogGigECamera;
            this.txtVendor.Text = currentDevice.Vendor;
            this.txtModel.Text = currentDevice.Model;
            this.txtSerial.Text = currentDevice.Serial;
            this.txtMAC.Text = currentDevice.FormattedMacAddress;

            // When the camera has an adapter parent, the host values come from that adapter;
            // otherwise the camera's own stored host address, mask and subnet are shown.
            if (currentDevice.Parent != null)
            {
                this.txtHostIPAddress.Text = currentDevice.Parent.FormattedAddress;
                this.txtHostSubnetMask.Text = currentDevice.Parent.FormattedSubnetMask;
                this.txtHostSubnet.Text = currentDevice.Parent.GetFormattedSubnet();
            }
            else
            {
                this.txtHostIPAddress.Text = currentDevice.FormattedHostAddress;
                this.txtHostSubnetMask.Text = currentDevice.FormattedHostSubnetMask;
                this.txtHostSubnet.Text = currentDevice.GetFormattedHostSubnet();
            }

            // An unavailable camera still shows its data but cannot be readdressed.
            btnSetCameraAddress.Enabled = !currentDevice.IsUnavailable;

            this.txtIPAddress.Text = currentDevice.FormattedAddress;
            this.txtSubnetMask.Text = currentDevice.FormattedSubnetMask;
            this.txtSubnet.Text = currentDevice.GetFormattedSubnet();
        }

		/// <summary>
		/// Checks run in a fixed order: unchanged values, IP format, mask format, range, conflict,
		/// then subnet match. Any failure returns before CogGigEModule is called. A format failure
		/// resets only the offending box; range, conflict and subnet failures reset both boxes.
		/// </summary>
		private void btnSetCameraAddress_Click(object sender, System.EventArgs e)
		{
			CogGigECamera camera = mSubject.Common as CogGigECamera;

			if( camera.Address.ToString() == txtIPAddress.Text &&
				camera.SubnetMask.ToString() == txtSubnetMask.Text )
			{
				//don't do anything orveride anything
				return;
			}

			if( !CogGigEHelper.IsValidFormat(this.txtIPAddress.Text ) )
			{
				string msg = string.Format("{0} is not a valid IP address." , this.txtIPAddress.Text );
				MessageBox.Show( msg );
				this.txtIPAddress.Text = camera.Address.ToString();
				return;
			}

			if( !CogGigEHelper.IsValidFormat(this.txtSubnetMask.Text ) )
			{
				string msg =  string.Format("{0} is not a valid Subnet mask." , this.txtSubnetMask.Text );
				MessageBox.Show( msg );
				this.txtSubnetMask.Text = camera.SubnetMask.ToString();
				return;
			}


			// An empty string means the pair passed; any other text is the message shown to the
			// user.
			string error = camera.CheckValidAddressRange(this.txtIPAddress.Text, this.txtSubnetMask.Text);
			if( error != string.Empty )
			{

				MessageBox.Show( error, this.ParentForm.Text );
				this.txtIPAddress.Text = camera.Address.ToString();
				this.txtSubnetMask.Text = camera.SubnetMask.ToString();
				return;
			}

			//any conflicting addresses...
			if( mValidateAddressHandlers != null )
			{
				string match = null;
				// With several subscribers, match holds the value left by the last handler
				// invoked.
				this.mValidateAddressHandlers( this, camera, this.txtIPAddress.Text, out match );

				if( match != string.Empty )
				{
					MessageBox.Show( match, this.ParentForm.Text );
					this.txtIPAddress.Text = camera.Address.ToString();
					this.txtSubnetMask.Text = camera.SubnetMask.ToString();
					return;
				}

			}

			//check the network
			try
			{
				// The new network and the host's network are compared as text. A mismatch is not
				// fatal: the user is asked, and only Cancel aborts.
				string networkID =  camera.GetSubnet( this.txtIPAddress.Text, this.txtSubnetMask.Text);
				string hostnetwork = camera.GetHostSubnet();

				if( networkID != hostnetwork )
				{
					CogGigeMessageBox msgBox = new CogGigeMessageBox();
					msgBox.Show( 
						string.Format("Cannot permanently change the IP address and Subnet mask of the camera unless the new subnet ({0}) matches with the host's subnet ({1}).\n\nDo you still want to continue?", camera.GetSubnet(this.txtIPAddress.Text, this.txtSubnetMask.Text), camera.GetFormattedHostSubnet()), this.ParentForm.Text );
					if(msgBox.ShowDialog() == DialogResult.Cancel)
					{
						this.txtIPAddress.Text = camera.Address.ToString();
						this.txtSubnetMask.Text = camera.SubnetMask.ToString();
						return;
					}
				}
			}
			catch(Exception exp)
			{
				// An exception from GetSubnet or GetHostSubnet lands here and aborts the update
				// with both boxes reset.
				MessageBox.Show( exp.Message, this.ParentForm.Text );
				this.txtIPAddress.Text = camera.Address.ToString();
				this.txtSubnetMask.Text = camera.SubnetMask.ToString();
				return;
			}

			try
			{
				this.Cursor = Cursors.WaitCursor;
                // The camera is addressed by its MAC, not by its current IP.
                CogGigEModule.SetCameraIPAddress(camera.MacAddress, this.txtIPAddress.Text, this.txtSubnetMask.Text );
				this.Cursor = Cursors.Default;
			}
			catch(Exception exp)
			{
				// The cursor is reset on both paths. A failed write only shows its message and
				// does not return.
				this.Cursor = Cursors.Default;
				MessageBox.Show( exp.Message, this.ParentForm.Text );
			}

			// Raised after every attempt that passed the checks, including one whose write threw.
			if( mValidatedHandlers != null )
			{
				mValidatedHandlers(this,null);
			}
		}

		/// <summary>
		/// The cursor is restored before the non-modal Show. Errors from the analysis call or from
		/// setting up the window are shown with the hosting form's title.
		/// </summary>
		private void btnShowFeature_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				CogGigECamera camera = mSubject.Common as CogGigECamera;
                // The snapshot text comes from the module, keyed by MAC address, and is passed to
                // the window unchanged.
                string result = CogGigEModule.GetCameraAnalysis(camera.MacAddress);

				CogCameraFeatureDisplay camDisplay = new CogCameraFeatureDisplay();
				camDisplay.Text = "Camera Feature Snapshot - " + camera.Vendor;
				camDisplay.setText( result );
				this.Cursor = Cursors.Default;
				camDisplay.Show();
			}
			catch( Exception exp)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show( exp.Message, this.ParentForm.Text );
			}

		}
	}
}
