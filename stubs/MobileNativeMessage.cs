// Stand-in for the native pop-up plug-in: the pop-up is printed.
using System;

public class MobileNativeMessage
{
	public MobileNativeMessage(string title, string message)
	{
		Console.WriteLine(title + ": " + message);
	}
}
