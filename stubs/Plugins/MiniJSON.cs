// Replacement for the Facebook SDK's Facebook.MiniJSON namespace: AnimateGameplayModel.cs and GameModes.cs import
// it and call nothing in it; a namespace exists for another assembly only through a type in it, hence this empty one.
namespace Facebook.MiniJSON {
	static class NamespaceMarker { }
}
