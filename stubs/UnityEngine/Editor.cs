// Stand-in for the engine's editor namespace (UnityEditor): src/MainMenu.cs imports it and uses nothing from it.
namespace UnityEditor { }
