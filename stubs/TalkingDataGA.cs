// Stand-in for the TalkingData analytics SDK: calls are printed, DoSDKCallQuit ends the program.
public class TalkingDataGA
{
}
