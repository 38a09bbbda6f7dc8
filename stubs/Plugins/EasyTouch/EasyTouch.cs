// Stand-in for the EasyTouch plug-in: raises its gesture events from the host's typed `swipe` commands.
using UnityEngine;

public class EasyTouch
{
    public enum SwipeDirection
    {
        None,
        Left,
        Right,
        Up,
        Down
    }

    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void SimpleTapHandler(Gesture gesture);
    public delegate void SwipeStartHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void SwipeEndHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;
    public static event SimpleTapHandler On_SimpleTap;
    public static event SwipeStartHandler On_SwipeStart;
    public static event SwipeHandler On_Swipe;
    public static event SwipeEndHandler On_SwipeEnd;

    private const float SwipeLength = 200f;
    private static bool sEnabled = true;
    private static bool sUICompatibily = true;

    static EasyTouch()
    {
        PlayerLoop.Swiped += OnHostSwiped;
        PlayerLoop.Tapped += OnHostTapped;
    }

    private static void OnHostTapped(string name)
    {
        if (!sEnabled)
        {
            return;
        }
        var gesture = new Gesture();
        if (On_TouchStart != null)
        {
            On_TouchStart(gesture);
        }
        if (On_SimpleTap != null)
        {
            On_SimpleTap(gesture);
        }
    }

    public static void SetEnabled(bool enable)
    {
        sEnabled = enable;
    }

    public static bool GetEnabled()
    {
        return sEnabled;
    }

    public static void SetUICompatibily(bool value)
    {
        sUICompatibily = value;
    }

    private static void OnHostSwiped(string direction)
    {
        if (!sEnabled)
        {
            return;
        }
        var gesture = new Gesture();
        switch (direction)
        {
            case "left":
                gesture.swipe = SwipeDirection.Left;
                gesture.swipeVector = new Vector2(-SwipeLength, 0);
                break;
            case "right":
                gesture.swipe = SwipeDirection.Right;
                gesture.swipeVector = new Vector2(SwipeLength, 0);
                break;
            case "up":
                gesture.swipe = SwipeDirection.Up;
                gesture.swipeVector = new Vector2(0, SwipeLength);
                break;
            case "down":
                gesture.swipe = SwipeDirection.Down;
                gesture.swipeVector = new Vector2(0, -SwipeLength);
                break;
            default:
                return;
        }
        // TouchStart and all three swipe events fire in one call with a fixed 200-unit vector
        // here, whereas EasyTouch raises them across the frames of a real touch and measures the
        // vector from it.
        if (On_TouchStart != null)
        {
            On_TouchStart(gesture);
        }
        if (On_SwipeStart != null)
        {
            On_SwipeStart(gesture);
        }
        if (On_Swipe != null)
        {
            On_Swipe(gesture);
        }
        if (On_SwipeEnd != null)
        {
            On_SwipeEnd(gesture);
        }
    }
}

public class Gesture
{
    public EasyTouch.SwipeDirection swipe;
    public Vector2 swipeVector;

    public float GetSwipeOrDragAngle()
    {
        return Mathf.Atan2(swipeVector.y, swipeVector.x) * Mathf.Rad2Deg;
    }
}
