/*
 * Stand-in for the GigE Vision driver, which these machines lack. It loads a simulated network
 * (host adapters, cameras and their features) from GigENetwork.txt beside the exe, keeps it in
 * memory for the run, and answers the program's calls from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace Cognex.GigE
{
	public static class CogGigEModule
	{
		/// <summary>
		/// The file's records, each split on '|'; null until first loaded.
		/// </summary>
		private static List<string[]> mRecords;

		private static string NetworkFile
		{
			get { return Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "GigENetwork.txt" ); }
		}

		/// <summary>
		/// The host's adapters and the cameras seen through them; a camera's Parent is the adapter
		/// whose address is the camera's host address.
		/// </summary>
		public static void GetDevices( out List<CogGigEAdapter> adapters, out List<CogGigECamera> cameras )
		{
			adapters = new List<CogGigEAdapter>();
			cameras = new List<CogGigECamera>();
			foreach( string[] record in Records() )
			{
				if( record[0] == "adapter" )
				{
					adapters.Add( new CogGigEAdapter( IPAddress.Parse( record[1] ), IPAddress.Parse( record[2] ) ) );
				}
			}
			foreach( string[] record in Records() )
			{
				if( record[0] == "camera" )
				{
					IPAddress host = IPAddress.Parse( record[7] );
					CogGigEAdapter parent = adapters.Find( delegate( CogGigEAdapter a ) { return a.Address.Equals( host ); } );
					cameras.Add( new CogGigECamera( PhysicalAddress.Parse( record[1] ), record[2], record[3], record[4],
						IPAddress.Parse( record[5] ), IPAddress.Parse( record[6] ), host, IPAddress.Parse( record[8] ),
						parent, record[9] == "unavailable" ) );
				}
			}
		}

		/// <summary>
		/// Gives the camera a new address and mask in the simulated network.
		/// </summary>
		public static void SetCameraIPAddress( PhysicalAddress macAddress, string ip, string mask )
		{
			string[] camera = FindCamera( macAddress );
			camera[5] = IPAddress.Parse( ip ).ToString();
			camera[6] = IPAddress.Parse( mask ).ToString();
		}

		/// <summary>
		/// The camera's identity and address, then one line per feature: name, value, description.
		/// </summary>
		public static string GetCameraAnalysis( PhysicalAddress macAddress )
		{
			string[] camera = FindCamera( macAddress );
			if( camera[9] == "unavailable" )
			{
				throw new Exception( string.Format( "The camera {0} is in use by another application.", camera[1] ) );
			}
			StringBuilder text = new StringBuilder();
			text.AppendFormat( "Vendor: {0}\r\nModel: {1}\r\nSerial: {2}\r\nMAC address: {3}\r\nIP address: {4}\r\nSubnet mask: {5}\r\n\r\n",
				camera[2], camera[3], camera[4], camera[1], camera[5], camera[6] );
			foreach( string[] record in Records() )
			{
				if( record[0] == "feature" && PhysicalAddress.Parse( record[1] ).Equals( macAddress ) )
				{
					text.AppendFormat( "{0} = {1}    {2}\r\n", record[2], record[3], record[4] );
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Drops the loaded network; the next call reads the file again.
		/// </summary>
		public static void ClearDriverInfo()
		{
			mRecords = null;
		}

		private static string[] FindCamera( PhysicalAddress macAddress )
		{
			foreach( string[] record in Records() )
			{
				if( record[0] == "camera" && PhysicalAddress.Parse( record[1] ).Equals( macAddress ) )
				{
					return record;
				}
			}
			throw new Exception( string.Format( "No camera with the MAC address {0} was found.", macAddress ) );
		}

		/// <summary>
		/// Reads the file once; a missing file or a malformed line throws naming the file.
		/// </summary>
		private static List<string[]> Records()
		{
			if( mRecords != null )
			{
				return mRecords;
			}
			if( !File.Exists( NetworkFile ) )
			{
				throw new Exception( string.Format( "The GigE network file {0} was not found.", NetworkFile ) );
			}
			List<string[]> records = new List<string[]>();
			string[] lines = File.ReadAllLines( NetworkFile );
			for( int i = 0; i < lines.Length; i++ )
			{
				if( lines[i].Trim().Length == 0 || lines[i].StartsWith( "#" ) )
				{
					continue;
				}
				string[] record = lines[i].Split( '|' );
				int count = record[0] == "adapter" ? 3 : record[0] == "camera" ? 10 : record[0] == "feature" ? 5 : 0;
				if( record.Length != count )
				{
					throw new Exception( string.Format( "The GigE network file {0} is malformed at line {1}.", NetworkFile, i + 1 ) );
				}
				records.Add( record );
			}
			mRecords = records;
			try
			{
				List<CogGigEAdapter> adapters;
				List<CogGigECamera> cameras;
				GetDevices( out adapters, out cameras );
			}
			catch( FormatException e )
			{
				mRecords = null;
				throw new Exception( string.Format( "The GigE network file {0} is malformed: {1}", NetworkFile, e.Message ) );
			}
			return mRecords;
		}
	}
}
