/*
 * Compacts a Jet database by passing both strings unchanged to JRO's JetEngine.CompactDatabase.
 */
using JRO;

namespace de.allalia.Framework.Database
{
    public class DBCompressor 
    {
    	public static void Compress(string source, string destination) {
			var engine = new JetEngine();
			engine.CompactDatabase( source, destination);
    	 }
    }
}
