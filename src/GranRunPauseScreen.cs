using System;

/// <summary>
/// The pause panel's controls, which MenuSys builds and fills in when the run is paused.
/// </summary>
[Serializable]
public class GranRunPauseScreen
{
	public GUITextureControl ControlBackPanel;
	public GUITextureControl ControlScoreTitle;

	public GUILabelControl LabelScoreText;
	public GUILabelControl LabelDistanceText;
	public GUILabelControl LabelCoinsText;
	public GUILabelControl LabelMultiplierText;
}
