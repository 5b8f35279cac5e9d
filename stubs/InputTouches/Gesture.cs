// Stand-in for Input.Touches' Gesture events: the player raises a swipe or a short tap, and the
// handlers that the game added receive it.
using UnityEngine;

public class SwipeInfo
{
    public Vector2 direction;
    public SwipeInfo(Vector2 direction) { this.direction = direction; }
}

public static class Gesture
{
    public delegate void SwipeHandler(SwipeInfo sw);
    public delegate void ShortTapHandler(Vector2 pos);

    public static event SwipeHandler onSwipeE;
    public static event ShortTapHandler onShortTapE;

    /// <summary>Not the plugin's: what the touch input would detect, raised by the player.</summary>
    public static void Swipe(Vector2 direction) { onSwipeE?.Invoke(new SwipeInfo(direction)); }
    public static void ShortTap(Vector2 pos) { onShortTapE?.Invoke(pos); }
}
