/*
 * Main window: a tree of the host's network adapters, each with the cameras seen through it
 * (cameras on no listed adapter stand at the top level), and the camera panel beside it. It
 * answers the panel's address-conflict check and, after a write, reloads the network from the
 * driver and selects the same camera again.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Cognex.GigE
{
	public class CogGigeConfigurator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeCameras;
		private CogCameraDisplay cameraDisplay;

		private List<CogGigEAdapter> mAdapters;
		private List<CogGigECamera> mCameras;

		/// <summary>
		/// Shows Program's splash, if any, while the network loads; a load failure leaves the splash
		/// for Program to close.
		/// </summary>
		public CogGigeConfigurator()
		{
			InitializeComponent();
			if( Program._startUp != null )
			{
				Program._startUp.Show();
				Program._startUp.Refresh();
			}
			LoadNetwork();
			if( Program._startUp != null )
			{
				Program._startUp.Close();
			}
		}

		private void InitializeComponent()
		{
			this.treeCameras = new System.Windows.Forms.TreeView();
			this.cameraDisplay = new Cognex.GigE.CogCameraDisplay();
			this.SuspendLayout();
			// 
			// treeCameras
			// 
			this.treeCameras.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeCameras.HideSelection = false;
			this.treeCameras.Name = "treeCameras";
			this.treeCameras.TabIndex = 0;
			this.treeCameras.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCameras_AfterSelect);
			// 
			// cameraDisplay
			// 
			this.cameraDisplay.Dock = System.Windows.Forms.DockStyle.Right;
			this.cameraDisplay.Name = "cameraDisplay";
			this.cameraDisplay.TabIndex = 1;
			this.cameraDisplay.ValidateAddress += new Cognex.GigE.CogCameraDisplay.CheckAddress(this.cameraDisplay_ValidateAddress);
			this.cameraDisplay.ValidatedEvent += new Cognex.GigE.CogCameraDisplay.CheckConflict(this.cameraDisplay_ValidatedEvent);
			// 
			// CogGigeConfigurator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 405);
			this.Controls.Add(this.treeCameras);
			this.Controls.Add(this.cameraDisplay);
			this.Name = "CogGigeConfigurator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GigE Vision Configurator";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads the adapters and cameras from the driver and rebuilds the tree from them.
		/// </summary>
		private void LoadNetwork()
		{
			CogGigEModule.GetDevices( out mAdapters, out mCameras );
			Dictionary<CogGigEAdapter, CogIPNode> adapterNodes = new Dictionary<CogGigEAdapter, CogIPNode>();
			this.treeCameras.BeginUpdate();
			this.treeCameras.Nodes.Clear();
			foreach( CogGigEAdapter adapter in mAdapters )
			{
				adapterNodes[adapter] = new CogIPNode( adapter.FormattedAddress, adapter, 0, 0 );
				this.treeCameras.Nodes.Add( adapterNodes[adapter] );
			}
			foreach( CogGigECamera camera in mCameras )
			{
				CogCameraNode node = new CogCameraNode( camera, 0, 0 );
				if( camera.Parent != null )
				{
					adapterNodes[camera.Parent].Nodes.Add( node );
				}
				else
				{
					this.treeCameras.Nodes.Add( node );
				}
			}
			this.treeCameras.ExpandAll();
			this.treeCameras.EndUpdate();
		}

		private void treeCameras_AfterSelect( object sender, TreeViewEventArgs e )
		{
			CogCameraNode node = e.Node as CogCameraNode;
			if( node != null )
			{
				this.cameraDisplay.Subject = node;
			}
		}

		/// <summary>
		/// Names whoever already holds the address: an adapter, or a camera other than card.
		/// </summary>
		private void cameraDisplay_ValidateAddress( object sender, CogGigECamera card, string address, out string match )
		{
			match = string.Empty;
			foreach( CogGigEAdapter adapter in mAdapters )
			{
				if( adapter.FormattedAddress == address )
				{
					match = string.Format( "{0} is already used by a host network adapter.", address );
					return;
				}
			}
			foreach( CogGigECamera camera in mCameras )
			{
				if( camera.FormattedAddress == address && !camera.MacAddress.Equals( card.MacAddress ) )
				{
					match = string.Format( "{0} is already used by the camera {1} {2} ({3}).", address, camera.Vendor, camera.Model, camera.FormattedMacAddress );
					return;
				}
			}
		}

		private void cameraDisplay_ValidatedEvent( object sender, EventArgs args )
		{
			PhysicalAddress mac = ( this.cameraDisplay.Subject.Common as CogGigECamera ).MacAddress;
			LoadNetwork();
			this.treeCameras.SelectedNode = FindCameraNode( this.treeCameras.Nodes, mac );
		}

		private CogCameraNode FindCameraNode( TreeNodeCollection nodes, PhysicalAddress mac )
		{
			foreach( CogIPNode node in nodes )
			{
				CogGigECamera camera = node.Common as CogGigECamera;
				if( camera != null && camera.MacAddress.Equals( mac ) )
				{
					return node as CogCameraNode;
				}
				CogCameraNode child = FindCameraNode( node.Nodes, mac );
				if( child != null )
				{
					return child;
				}
			}
			return null;
		}
	}
}
