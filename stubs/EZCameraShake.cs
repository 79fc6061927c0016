// Stand-in for the EZ Camera Shake library: src only imports the namespace (RaceAdvantageUI.cs) and uses
// none of its types, so the namespace is all there is.
namespace EZCameraShake
{
	internal static class NamespaceMarker { }
}
