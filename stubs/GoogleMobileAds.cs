// Stand-in for the Google Mobile Ads plug-in: src only imports GoogleMobileAds.Api (RaceAdvantageUI.cs)
// and uses none of its types, so the namespace is all there is.
namespace GoogleMobileAds.Api
{
	internal static class NamespaceMarker { }
}
