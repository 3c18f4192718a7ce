// Stand-in for the Java-side parser named in the binding's Register attribute: it keeps only the
// representations in its filter. stubs/Runtime.cs creates it and calls parse through handles.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Com.Google.Android.Exoplayer2.Source.Dash.Manifest;

namespace com.google.android.exoplayer2.source.dash.manifest
{
	public sealed class FilteringDashManifestParser
	{
		readonly List<RepresentationKey> filter;

		public FilteringDashManifestParser (List<RepresentationKey> filter) => this.filter = filter;

		public object parse (string uri, Stream inputStream)
		{
			var manifest = XDocument.Load (inputStream);
			var ns = manifest.Root.Name.Namespace;
			var periods = manifest.Root.Elements (ns + "Period").ToList ();
			for (int p = 0; p < periods.Count; p++) {
				var sets = periods [p].Elements (ns + "AdaptationSet").ToList ();
				for (int a = 0; a < sets.Count; a++) {
					var representations = sets [a].Elements (ns + "Representation").ToList ();
					for (int r = 0; r < representations.Count; r++)
						if (!filter.Contains (new (p, a, r)))
							representations [r].Remove ();
				}
			}
			return manifest;
		}
	}
}
