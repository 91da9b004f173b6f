// Stand-in for the sign-in service's wrapper (GooglePlayCenterWrapper): no sign-in service can be
// reached here, so every sign-in is refused and the player stays not signed in.
using System;

public class GooglePlayCenterWrapper {
	static GooglePlayCenterWrapper instance;
	public static GooglePlayCenterWrapper Instance() { return instance ?? (instance = new GooglePlayCenterWrapper()); }
	public static void beginSignIn() { Console.WriteLine("(sign-in) refused: not signed in"); }
}
