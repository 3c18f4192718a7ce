/*
 * Declares the parser contract: read a URI's stream into a Java object.
 */
namespace Com.Google.Android.Exoplayer2.Upstream
{
	public partial class ParsingLoadable
	{
		public interface IParser
		{
			global::Java.Lang.Object Parse (global::Android.Net.Uri uri, global::System.IO.Stream inputStream);
		}
	}
}
