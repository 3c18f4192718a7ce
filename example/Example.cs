#:project ../src/FilteringDashManifestParser.csproj
// Prints the manifest file given as the argument with only its first representation of each of
// the first two adaptation sets of the first period left.
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;

var parser = new FilteringDashManifestParser ([new (0, 0, 0), new (0, 1, 0)]);
using var stream = File.OpenRead (args [0]);
Console.WriteLine (parser.Parse (Android.Net.Uri.Parse (Path.GetFullPath (args [0])), stream));
