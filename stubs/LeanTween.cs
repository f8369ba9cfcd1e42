// Stand-in for the LeanTween library: there is no frame loop here, so a delayed call runs at once.
using System;

public class LeanTween
{
    public static void delayedCall(float delayTime, Action callback)
    {
        callback();
    }
}
