namespace Com.Google.Android.Exoplayer2.Source.Dash.Manifest
{
	// Names one representation: MPD > Period > AdaptationSet > Representation, each index from 0.
	public sealed record RepresentationKey (int PeriodIndex, int AdaptationSetIndex, int RepresentationIndex);
}
