/*
 * Checks filtering on a one-period, two-set manifest: each test parses it through
 * FilteringDashManifestParser, reads the result back from its string form and compares the ids of
 * the Representation elements left with the expected ones.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;
using Xunit;

public class FilteringDashManifestParserTests
{
	const string Manifest = "<MPD xmlns='urn:mpeg:dash:schema:mpd:2011'><Period><AdaptationSet><Representation id='a0'/><Representation id='a1'/></AdaptationSet>"
		+ "<AdaptationSet><Representation id='b0'/><Representation id='b1'/><Representation id='b2'/></AdaptationSet></Period></MPD>";

	static string[] KeptIds (Android.Net.Uri uri, RepresentationKey[] filter)
	{
		var manifest = new FilteringDashManifestParser (filter).Parse (uri, new MemoryStream (Encoding.UTF8.GetBytes (Manifest)));
		return XDocument.Parse (manifest.ToString ()).Descendants ("{urn:mpeg:dash:schema:mpd:2011}Representation").Select (e => (string) e.Attribute ("id")).ToArray ();
	}

	/// <summary>
	/// Key (1, 0, 0) names a period the manifest lacks, so it removes nothing, while the other
	/// three keys keep a1, b0 and b2.
	/// </summary>
	[Fact]
	public void ParseKeepsOnlyTheChosenRepresentations () =>
		Assert.Equal (["a1", "b0", "b2"], KeptIds (Android.Net.Uri.Parse ("http://localhost/m.mpd"), [new (0, 0, 1), new (0, 1, 0), new (0, 1, 2), new (1, 0, 0)]));

	[Fact]
	public void ParseWithNullUriStillParses () =>
		Assert.Equal (["b1"], KeptIds (null, [new (0, 1, 1)]));
}
