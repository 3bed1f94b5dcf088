/// <summary>
/// Which screen multiplier a GUI control's rect is scaled by (see DrawingSettings).
/// </summary>
public enum AVScaleType
{
	Height,
	Width,
	NoScale
}
