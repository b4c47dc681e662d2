// Stand-in for the comScore analytics SDK: the game imports its namespace (NORRELIATapdaqHandler.cs) and calls nothing.
namespace ComScore {
	// Another assembly sees a namespace only through a type in it.
	static class Analytics { }
}
