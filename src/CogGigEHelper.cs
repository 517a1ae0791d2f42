/*
 * Checks the program makes before it starts (administrator rights, a supported OS) and the
 * dotted-decimal format test that the camera panel runs on the edited address and mask.
 */
using System;
using System.Security.Principal;

namespace Cognex.GigE
{
	public static class CogGigEHelper
	{
		/// <summary>
		/// True when the current identity is in the Administrator role (root under Mono).
		/// </summary>
		public static bool IsAdmin()
		{
			WindowsPrincipal principal = new WindowsPrincipal( WindowsIdentity.GetCurrent() );
			return principal.IsInRole( WindowsBuiltInRole.Administrator );
		}

		/// <summary>
		/// False only for Windows 9x/Me and for Windows NT before 5.1 (XP).
		/// </summary>
		public static bool IsSupportedOS()
		{
			OperatingSystem os = Environment.OSVersion;
			if( os.Platform == PlatformID.Win32Windows )
			{
				return false;
			}
			return os.Platform != PlatformID.Win32NT || os.Version >= new Version( 5, 1 );
		}

		public static bool IsXP()
		{
			OperatingSystem os = Environment.OSVersion;
			return os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 1;
		}

		/// <summary>
		/// Four dot-separated decimal fields, each 0-255.
		/// </summary>
		public static bool IsValidFormat( string address )
		{
			string[] fields = address.Split( '.' );
			if( fields.Length != 4 )
			{
				return false;
			}
			foreach( string field in fields )
			{
				if( field.Length == 0 || field.Length > 3 )
				{
					return false;
				}
				foreach( char digit in field )
				{
					if( digit < '0' || digit > '9' )
					{
						return false;
					}
				}
				if( int.Parse( field ) > 255 )
				{
					return false;
				}
			}
			return true;
		}
	}
}
