/*
 * Compiles each .coffee file in a directory (the first argument, else the current directory) into
 * a .js file beside it. A second argument of --recursive includes subdirectories. A failing file
 * is logged and counted without stopping the others.
 */
using System;
using System.Diagnostics;
using System.IO;
using CoffeeSharp;

namespace CoffeCompiler
{
	class Program
	{
		static void Main( string[] args )
		{
			var sw		= Stopwatch.StartNew ();
			// Starts empty so the final count reads zero if listing the directory throws.
			string[] files		= new string[0];
			int failed	= 0;
			string wd	= Directory.GetCurrentDirectory ();
			if( args.Length > 0 )
			{
				try
				{
					// An invalid path is ignored, keeping the current directory.
					wd	= Path.GetFullPath ( args[0] );
				}
				catch
				{}
			}
			
			try
			{
				var coffee	= new CoffeeScriptEngine ();
				files		= Directory.GetFiles ( wd, "*.coffee", args.Length > 1 && args[1] == "--recursive" ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly );
				foreach ( var file in files )
				{
					try
					{
						string dir		= Path.GetDirectoryName ( file );
						string filename	= Path.GetFileNameWithoutExtension ( file );
						string jsFile	= dir + Path.DirectorySeparatorChar + filename + ".js";
						// Resets attributes such as read-only so the writer can overwrite the
						// existing output.
						if( File.Exists ( jsFile ) )
							File.SetAttributes ( jsFile, FileAttributes.Normal );
						string js;
						using ( var file_reader = File.OpenText ( file ) )
							js	= coffee.Compile ( file_reader.ReadToEnd (), false, false, null );
						using ( var file_writer = new StreamWriter ( jsFile ) )
						{
							file_writer.Write ( js );
						}
					}
					catch( Exception e )
					{
						Console.WriteLine ( e.ToString () );
						failed++;
					}
				}
			}
			catch( Exception e )
			{
				Console.Write ( e.ToString () );
			}
			
			sw.Stop ();
			// Reports files found minus failures; for example, 5 found with 1 failed reports 4.
			Console.WriteLine ( "Compile Done. " + ( files.Length - failed ) + " files compiled in " + sw.ElapsedMilliseconds + "ms." );
		}
	}
}
