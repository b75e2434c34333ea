// Stand-in for the CoffeeSharp library, which no registry serves: it hands the compiling on to
// the CoffeeScript compiler from npm (coffeescript.js), run in the Jint JavaScript engine.
using System;
using System.IO;
using Jint;

namespace CoffeeSharp
{
	public class CoffeeScriptEngine
	{
		Engine engine	= new Engine ();

		public CoffeeScriptEngine ()
		{
			engine.Execute ( File.ReadAllText ( Path.Combine ( AppContext.BaseDirectory, "coffeescript.js" ) ) );
			engine.Execute ( "function compile ( s, b, h, f ) { return CoffeeScript.compile ( s, { bare: b, header: h, filename: f } ); }" );
		}

		public string Compile ( string source, bool bare, bool header, string filename )
		{
			return engine.Invoke ( "compile", source, bare, header, filename ).ToString ();
		}
	}
}
