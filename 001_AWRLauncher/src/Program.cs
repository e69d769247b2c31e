/*
 * Picks which of two game executables in the launcher's own directory to start, then starts it. It
 * first checks that at least one exists, then decides the edition: if any listed content file is
 * missing, it treats the install as demo. Registry install paths for each edition can then
 * override that guess, and the demo key is checked last, so it wins when both match. Command-line
 * arguments are forwarded, each prefixed with " -", only to the full executable.
 */
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using Microsoft.Win32;


namespace AWRLauncher
{
	class Program
	{

		static bool bIsDemoVersion = false;
		/// <summary>
		/// Paths are relative to the launcher directory, and the absence of any one of them marks
		/// the install as demo.
		/// </summary>
		static string[] aRequiredFiles = { @"Music\Blitz.mp3", @"Music\The Dark Side.mp3" , @"Maps\Babyface.AWMap" , @"Maps\Nebular Fields.AWMap" };

		static void Main( string[] args )
		{
			string sCurrentDir = Path.GetDirectoryName( Application.ExecutablePath );

			bool bDemoFound = File.Exists( Path.Combine( sCurrentDir ,  "ArenaWarsReloadedDemo.exe" ) );
			bool bFullFound = File.Exists( Path.Combine( sCurrentDir , "ArenaWarsReloadedFull.exe" ) );

			if ( ! bDemoFound && ! bFullFound )
			{
				MessageBox.Show( "No ArenaWarsReloaded.exe found. Please make sure that this file is launched from the AWR directory" );
				return;
			}

			bIsDemoVersion = false;
			for ( int i = 0 ; i < aRequiredFiles.Length ; i ++ )
			{
				if ( ! File.Exists( Path.Combine( sCurrentDir , aRequiredFiles[i] ) ) )
				{
					bIsDemoVersion = true;
					break;
				}
			}

			RegistryKey kFullVersion = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\ArenaWarsReloaded" );

			if ( kFullVersion != null )
			{
				string sFullVersionPath = kFullVersion.GetValue("Install_Dir") as string;
				kFullVersion.Close();

				string sCurrentPath = Path.GetFullPath( sCurrentDir );
				string sInstallPath = Path.GetFullPath( sFullVersionPath );

				// This is an exact string match after normalisation, so differing case or a
				// trailing separator counts as no match.
				if ( sCurrentPath == sInstallPath )
				{
					bIsDemoVersion = false;
				}
			}

			RegistryKey kDemoVersion = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\ArenaWarsReloadedDemo" );

			if ( kDemoVersion != null )
			{
				string sDemoVersionPath = kDemoVersion.GetValue("Install_Dir") as string;
				kDemoVersion.Close();

				string sCurrentPath = Path.GetFullPath( sCurrentDir );
				string sInstallPath = Path.GetFullPath( sDemoVersionPath );

				if ( sCurrentPath == sInstallPath )
				{
					bIsDemoVersion = true;
				}
			}

			string commandString = "";
			for ( int i = 0 ; i < args.Length ; i ++ )
			{
				// For args "a" and "b" this builds " -a -b".
				commandString += " -" + args[i];
			}


			if ( bIsDemoVersion && bDemoFound )
			{
				Process.Start( Path.Combine( sCurrentDir , "ArenaWarsReloadedDemo.exe" ) );
			}
			else if ( ! bIsDemoVersion && bFullFound )
			{
				Process.Start( Path.Combine( sCurrentDir , "ArenaWarsReloadedFull.exe" ) , commandString );
			}
			else
			{
				// Reached when the chosen edition's executable is absent, for example when demo is
				// inferred but only the full executable exists.
				MessageBox.Show( "Internal error: Exe files not present, although they should be here!" );				
			}

		}	
	}
}
