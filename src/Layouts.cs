/// <summary>
/// The board layouts, in LayoutUtility.GetLayout's order.
/// </summary>
public enum Layouts
{
    Corner_Original,
    Corner_Square,
    Corner_Narrow,
    Mid_Center,
    Mid_Narrow,
    Dual_Corners,
    Dual_Corners_Reverse,
    Dual_Lanes,
    SingleSpiral,
    DoubleSpiral,
    SpiralWalk,
    Wavy
}
