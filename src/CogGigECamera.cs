/*
 * A GigE Vision camera as the driver reports it: identity, its own address and mask, the host
 * address and mask it is seen through, and whether another application holds it. Its adapter is
 * its Parent, or null when the host address is no listed adapter's.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Cognex.GigE
{
	public class CogGigECamera : CogGigEDevice
	{
		private PhysicalAddress mMacAddress;
		private string mVendor;
		private string mModel;
		private string mSerial;
		private CogGigEDevice mHost;
		private CogGigEAdapter mParent;
		private bool mIsUnavailable;

		public CogGigECamera( PhysicalAddress macAddress, string vendor, string model, string serial,
			IPAddress address, IPAddress subnetMask, IPAddress hostAddress, IPAddress hostSubnetMask,
			CogGigEAdapter parent, bool isUnavailable )
			: base( address, subnetMask )
		{
			mMacAddress = macAddress;
			mVendor = vendor;
			mModel = model;
			mSerial = serial;
			mHost = new CogGigEDevice( hostAddress, hostSubnetMask );
			mParent = parent;
			mIsUnavailable = isUnavailable;
		}

		public PhysicalAddress MacAddress
		{
			get { return mMacAddress; }
		}

		/// <summary>
		/// Six hex pairs joined by '-'.
		/// </summary>
		public string FormattedMacAddress
		{
			get { return BitConverter.ToString( mMacAddress.GetAddressBytes() ); }
		}

		public string Vendor
		{
			get { return mVendor; }
		}

		public string Model
		{
			get { return mModel; }
		}

		public string Serial
		{
			get { return mSerial; }
		}

		public CogGigEAdapter Parent
		{
			get { return mParent; }
		}

		public bool IsUnavailable
		{
			get { return mIsUnavailable; }
		}

		public string FormattedHostAddress
		{
			get { return mHost.FormattedAddress; }
		}

		public string FormattedHostSubnetMask
		{
			get { return mHost.FormattedSubnetMask; }
		}

		public string GetHostSubnet()
		{
			return mHost.GetFormattedSubnet();
		}

		public string GetFormattedHostSubnet()
		{
			return GetHostSubnet();
		}

		/// <summary>
		/// string.Empty when the address and mask can be given to a camera, else the message to show.
		/// </summary>
		public string CheckValidAddressRange( string ip, string mask )
		{
			uint address = ToUInt32( IPAddress.Parse( ip ) );
			uint bits = ToUInt32( IPAddress.Parse( mask ) );
			// The inverse of a mask whose one-bits run from the left is 2^n - 1.
			if( bits == 0 || ( ~bits & ( ~bits + 1 ) ) != 0 )
			{
				return string.Format( "{0} is not a valid Subnet mask: its bits must be set from the left.", mask );
			}
			uint first = address >> 24;
			if( first == 0 || first == 127 || first >= 224 )
			{
				return string.Format( "{0} is a reserved address and cannot be given to a camera.", ip );
			}
			if( ( address & ~bits ) == 0 )
			{
				return string.Format( "{0} is the network address of subnet {1} and cannot be given to a camera.", ip, GetSubnet( ip, mask ) );
			}
			if( ( address | bits ) == uint.MaxValue )
			{
				return string.Format( "{0} is the broadcast address of subnet {1} and cannot be given to a camera.", ip, GetSubnet( ip, mask ) );
			}
			return string.Empty;
		}

		private static uint ToUInt32( IPAddress address )
		{
			byte[] bytes = address.GetAddressBytes();
			return (uint)( bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3] );
		}
	}
}
