// Stand-in for the Flurry analytics SDK: events are written to the console and nothing is sent.
using System;

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void logEvent(string eventName)
    {
        Console.WriteLine("Analytics event: " + eventName);
    }
}
