/*
 * The program's jobs run through the main window on the shipped network file (stubs/GigENetwork.txt),
 * and the address rules the camera panel rests on. Each test starts from a freshly loaded network.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Cognex.GigE.Tests
{
	public class CogGigeConfiguratorTests
	{
		public CogGigeConfiguratorTests()
		{
			// Address writes change only the static record cache, so clearing it makes each test
			// re-read the file rather than inherit an earlier test's edits.
			CogGigEModule.ClearDriverInfo();
		}

		private static T Find<T>( Control parent, string name ) where T : Control
		{
			// Searches nested controls too; a missing name throws on [0] and a control of another
			// type throws on the cast.
			return (T)parent.Controls.Find( name, true )[0];
		}

		private static CogCameraNode CameraNode( TreeView tree, string address )
		{
			// Covers top-level nodes and their direct children, the two levels LoadNetwork builds;
			// First throws when no camera node has that text.
			return tree.Nodes.Cast<TreeNode>().SelectMany( n => new[] { n }.Concat( n.Nodes.Cast<TreeNode>() ) )
				.OfType<CogCameraNode>().First( n => n.Text == address );
		}

		private static CogGigECamera Camera( string address )
		{
			System.Collections.Generic.List<CogGigEAdapter> adapters;
			System.Collections.Generic.List<CogGigECamera> cameras;
			// Builds fresh camera objects from the cached records, so it sees addresses written
			// since the last ClearDriverInfo.
			CogGigEModule.GetDevices( out adapters, out cameras );
			return cameras.First( c => c.FormattedAddress == address );
		}

		[Fact]
		public void StartShowsEachAdapterWithItsCamerasAndTheParentlessCameraAtTheTop()
		{
			using( CogGigeConfigurator form = new CogGigeConfigurator() )
			{
				TreeView tree = Find<TreeView>( form, "treeCameras" );
				string[] top = tree.Nodes.Cast<TreeNode>().Select( n => n.Text ).ToArray();
				// LoadNetwork adds every adapter node, in file order, before any camera, so the
				// camera on no listed adapter comes last.
				Assert.Equal( new[] { "192.168.10.1", "10.0.5.1", "172.16.4.9" }, top );
				Assert.IsType<CogCameraNode>( tree.Nodes[2] );
				Assert.Equal( new[] { "192.168.10.20", "192.168.10.21" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select( n => n.Text ) );
				Assert.Equal( new[] { "10.0.7.40" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select( n => n.Text ) );
			}
		}

		[Fact]
		public void IsValidFormatWantsFourDecimalFieldsUpTo255()
		{
			Assert.True( CogGigEHelper.IsValidFormat( "192.168.10.20" ) );
			Assert.True( CogGigEHelper.IsValidFormat( "255.255.255.0" ) );
			// The empty string yields one field and fails the count; "192.168..20" fails on its
			// empty field.
			foreach( string bad in new[] { "", "192.168.10", "192.168.10.20.1", "192.168.256.20", "192.168..20", "192.168.a.20" } )
			{
				Assert.False( CogGigEHelper.IsValidFormat( bad ), bad );
			}
		}

		[Fact]
		public void UpdateButtonWritesTheNewAddressAndTheTreeShowsIt()
		{
			using( CogGigeConfigurator form = new CogGigeConfigurator() )
			{
				// Shown so the tree has a handle, without which setting SelectedNode raises no
				// AfterSelect, and so PerformClick, which skips controls that cannot be selected,
				// reaches the button.
				form.Show();
				TreeView tree = Find<TreeView>( form, "treeCameras" );
				tree.SelectedNode = CameraNode( tree, "192.168.10.20" );
				Find<TextBox>( form, "txtIPAddress" ).Text = "192.168.10.50";
				Find<Button>( form, "btnSetCameraAddress" ).PerformClick();

				// Lookup by the new address proves the write reached the records; the node checks
				// pass only if the reload re-found the camera by MAC under its adapter.
				Assert.Equal( "00-30-53-0A-01-02", Camera( "192.168.10.50" ).FormattedMacAddress );
				Assert.Equal( "192.168.10.50", tree.SelectedNode.Text );
				Assert.Same( tree.Nodes[0], tree.SelectedNode.Parent );
				Assert.Equal( "192.168.10.50", Find<TextBox>( form, "txtIPAddress" ).Text );
			}
		}

		[Fact]
		public void PanelTakesHostValuesFromTheAdapterOrTheCameraAndDisablesAnUnavailableCamera()
		{
			using( CogGigeConfigurator form = new CogGigeConfigurator() )
			{
				form.Show();
				TreeView tree = Find<TreeView>( form, "treeCameras" );
				tree.SelectedNode = CameraNode( tree, "172.16.4.9" );
				Assert.Equal( "172.16.0.1", Find<TextBox>( form, "txtHostIPAddress" ).Text );
				Assert.Equal( "172.16.0.0", Find<TextBox>( form, "txtHostSubnet" ).Text );
				Assert.True( Find<Button>( form, "btnSetCameraAddress" ).Enabled );

				tree.SelectedNode = CameraNode( tree, "192.168.10.21" );
				Assert.Equal( "192.168.10.1", Find<TextBox>( form, "txtHostIPAddress" ).Text );
				Assert.Equal( "00-30-53-0A-01-03", Find<TextBox>( form, "txtMAC" ).Text );
				Assert.False( Find<Button>( form, "btnSetCameraAddress" ).Enabled );
			}
		}

		[Fact]
		public void CheckValidAddressRangeRefusesBadMasksReservedNetworkAndBroadcastAddresses()
		{
			CogGigECamera camera = Camera( "192.168.10.20" );
			Assert.Equal( string.Empty, camera.CheckValidAddressRange( "192.168.10.50", "255.255.255.0" ) );
			string[,] refused = {
				{ "192.168.10.50", "255.0.255.0" }, { "192.168.10.50", "0.0.0.0" }, { "0.1.2.3", "255.0.0.0" },
				{ "127.0.0.5", "255.0.0.0" }, { "224.0.0.5", "255.0.0.0" }, { "192.168.10.0", "255.255.255.0" },
				{ "192.168.10.255", "255.255.255.0" } };
			for( int i = 0; i < refused.GetLength( 0 ); i++ )
			{
				Assert.NotEqual( string.Empty, camera.CheckValidAddressRange( refused[i, 0], refused[i, 1] ) );
			}
		}

		[Fact]
		public void ValidateAddressNamesAnotherCameraOrAnAdapterHoldingTheAddress()
		{
			using( CogGigeConfigurator form = new CogGigeConfigurator() )
			{
				// Reaches the private handler; Invoke writes the out parameter back into args[3],
				// which is read after each call.
				MethodInfo validate = typeof( CogGigeConfigurator ).GetMethod( "cameraDisplay_ValidateAddress", BindingFlags.NonPublic | BindingFlags.Instance );
				CogGigECamera camera = Camera( "192.168.10.20" );
				foreach( string address in new[] { "10.0.7.40", "192.168.10.1", "192.168.10.20", "192.168.10.50" } )
				{
					object[] args = { form, camera, address, null };
					validate.Invoke( form, args );
					bool held = address == "10.0.7.40" || address == "192.168.10.1";
					Assert.Equal( held, ( (string)args[3] ).Contains( address ) );
					Assert.Equal( held, (string)args[3] != string.Empty );
				}
			}
		}

		[Fact]
		public void GetSubnetMatchesTheHostSubnetOnlyOnTheSameNetwork()
		{
			CogGigECamera camera = Camera( "10.0.7.40" );
			Assert.Equal( "10.0.0.0", camera.GetHostSubnet() );
			Assert.Equal( camera.GetHostSubnet(), camera.GetSubnet( "10.0.200.9", "255.255.0.0" ) );
			Assert.NotEqual( camera.GetHostSubnet(), camera.GetSubnet( "10.1.200.9", "255.255.0.0" ) );
		}

		[Fact]
		public void FeatureButtonOpensTheSnapshotOfThatCamera()
		{
			using( CogGigeConfigurator form = new CogGigeConfigurator() )
			{
				form.Show();
				TreeView tree = Find<TreeView>( form, "treeCameras" );
				tree.SelectedNode = CameraNode( tree, "10.0.7.40" );
				Find<Button>( form, "btnShowFeature" ).PerformClick();

				// Single fails if the click opened no snapshot or several; the finally block
				// closes it so later tests never find it in OpenForms.
				CogCameraFeatureDisplay snapshot = Application.OpenForms.OfType<CogCameraFeatureDisplay>().Single();
				try
				{
					Assert.Equal( "Camera Feature Snapshot - Brightline Imaging", snapshot.Text );
					string text = Find<TextBox>( snapshot, "txtFeatures" ).Text;
					// GetCameraAnalysis puts the IP address in the identity header and lists only
					// feature records whose MAC matches this camera.
					Assert.Contains( "TriggerMode = On", text );
					Assert.Contains( "10.0.7.40", text );
					Assert.DoesNotContain( "ExposureTimeAbs", text );
				}
				finally
				{
					snapshot.Close();
				}
			}
		}
	}
}
