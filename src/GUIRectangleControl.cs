/// <summary>
/// A plain control that only holds children.
/// </summary>
public class GUIRectangleControl : GUIControl
{
}
