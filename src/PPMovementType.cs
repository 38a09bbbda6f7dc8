// How a keyframe movement reaches its end: a plain destination pose, or a pose of the target block's spline.
public enum PPMovementType
{
    Simple = 0,
    Spline = 1
}
