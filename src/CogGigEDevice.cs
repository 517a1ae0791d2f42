/*
 * What a host adapter and a camera share: an IPv4 address and subnet mask, shown in dotted
 * decimal, and the network (subnet) address that the two give.
 */
using System.Net;

namespace Cognex.GigE
{
	public class CogGigEDevice
	{
		private IPAddress mAddress;
		private IPAddress mSubnetMask;

		public CogGigEDevice( IPAddress address, IPAddress subnetMask )
		{
			mAddress = address;
			mSubnetMask = subnetMask;
		}

		public IPAddress Address
		{
			get { return mAddress; }
		}

		public IPAddress SubnetMask
		{
			get { return mSubnetMask; }
		}

		public string FormattedAddress
		{
			get { return mAddress.ToString(); }
		}

		public string FormattedSubnetMask
		{
			get { return mSubnetMask.ToString(); }
		}

		public string GetFormattedSubnet()
		{
			return GetSubnet( FormattedAddress, FormattedSubnetMask );
		}

		/// <summary>
		/// The network address, ip AND mask, in dotted decimal.
		/// </summary>
		public string GetSubnet( string ip, string mask )
		{
			byte[] network = IPAddress.Parse( ip ).GetAddressBytes();
			byte[] bits = IPAddress.Parse( mask ).GetAddressBytes();
			for( int i = 0; i < network.Length; i++ )
			{
				network[i] &= bits[i];
			}
			return new IPAddress( network ).ToString();
		}
	}

	/// <summary>
	/// A network adapter of this host through which cameras are seen.
	/// </summary>
	public class CogGigEAdapter : CogGigEDevice
	{
		public CogGigEAdapter( IPAddress address, IPAddress subnetMask )
			: base( address, subnetMask )
		{
		}
	}
}
