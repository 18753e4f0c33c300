// The game's registry: scripts put themselves here to be reached from anywhere.
public static class RM
{
	public static AnalogKeyboard AK;
}
