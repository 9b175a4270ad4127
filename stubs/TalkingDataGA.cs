// Stand-in for the TalkingData analytics SDK: calls are printed, DoSDKCallQuit ends the program.
using System;

public static class TalkingDataGA
{
	/// <summary>The SDK's quit: prints [quit] and ends the program.</summary>
	public static void DoSDKCallQuit()
	{
		Console.WriteLine("[quit]");
		Environment.Exit(0);
	}
}
