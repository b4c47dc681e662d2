// Namespaces that files in src/ import with `using` but that hold none of the game's own classes
// (HudScript.cs and SADLevelManager.cs; PrisonerBehaviour.cs): declared so the imports resolve.
namespace Sniper3DClasses.Enemies { }
namespace com.torremex.sniper3D.GamePlayTutorial { }
