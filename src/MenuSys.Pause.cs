/*
 * Builds the pause screen as one tree of controls rooted at GUIPause.ControlBackPanel, reusing the
 * game-over textures and text styles. The panel holds a score title with its score label nested
 * inside it, three stat icons each paired with a value label, and resume and main-menu buttons
 * wired to OnResumePressed and OnQuitToMenu. Positions and sizes are unscaled design values handed
 * to the controls with AVScaleType.Height.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData
{
	void ConstructPauseScreen()
	{
		GUIPause.ControlBackPanel = new GUITextureControl(GUIGameover.TexturePanel, new Rect(0, 90, 596, 616), AVScaleType.Height);
		GUIPause.ControlBackPanel.Anchor = new Vector2(0.5f, 0.0f);
		
		GUIPause.ControlScoreTitle = new GUITextureControl(GUIGameover.TextureScore, new Rect(214, 65, 169, 71), AVScaleType.Height);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.ControlScoreTitle);
		
		// The font is assigned to the shared GUIGameover style object, so every control drawn with
		// StyleScoreText gets the size-70 font, not only this label. StyleStatsText is changed the
		// same way with size 41 below.
		GUIGameover.StyleScoreText.font = AVFontManager.Manager.GetFont(string.Empty, 70);
		GUIPause.LabelScoreText = new GUILabelControl("0", new Rect(0, 80, 300, 200), GUIGameover.StyleScoreText, AVScaleType.Height);
		GUIPause.LabelScoreText.Anchor = new Vector2(0.5f, 0.0f);
		GUIPause.ControlScoreTitle.Children.Add(GUIPause.LabelScoreText);
		
		GUIPause.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureDistance, new Rect(150, 10, 143, 38), AVScaleType.Height, new Vector2(0.0f, 0.5f)));
		GUIPause.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureCoins, new Rect(150, 63, 142, 48), AVScaleType.Height, new Vector2(0.0f, 0.5f)));
		GUIPause.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureMultiplier, new Rect(150, 120, 163, 48), AVScaleType.Height, new Vector2(0.0f, 0.5f)));

		GUIGameover.StyleStatsText.font = AVFontManager.Manager.GetFont(string.Empty, 41);
		// The value labels use anchor (1, 0.5) at x -150, mirroring the icons at x 150 with anchor
		// (0, 0.5). Their y values 10, 65 and 120 line up with the icon rows at 10, 63 and 120,
		// and the strings passed here are only the initial text.
		GUIPause.LabelDistanceText = new GUILabelControl("9,999m", new Rect(-150, 10, 200, 200), GUIGameover.StyleStatsText, AVScaleType.Height);
		GUIPause.LabelDistanceText.Anchor = new Vector2(1.0f, 0.5f);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.LabelDistanceText);
		
		GUIPause.LabelCoinsText = new GUILabelControl("5127", new Rect(-150, 65, 200, 200), GUIGameover.StyleStatsText, AVScaleType.Height);
		GUIPause.LabelCoinsText.Anchor = new Vector2(1.0f, 0.5f);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.LabelCoinsText);
		
		GUIPause.LabelMultiplierText = new GUILabelControl("11x", new Rect(-150, 120, 200, 200), GUIGameover.StyleStatsText, AVScaleType.Height);
		GUIPause.LabelMultiplierText.Anchor = new Vector2(1.0f, 0.5f);
		GUIPause.ControlBackPanel.Children.Add(GUIPause.LabelMultiplierText);
		
		GUIPause.ControlBackPanel.Children.Add(new GUIButtonControl(StylePauseResumeButton, string.Empty, new Rect(0, 610, 370, 122), OnResumePressed, AVScaleType.Height, new Vector2(0.5f, 0.0f)));
		GUIPause.ControlBackPanel.Children.Add(new GUIButtonControl(StyleMainMenuButton, string.Empty, new Rect(0, 730, 370, 122), OnQuitToMenu, AVScaleType.Height, new Vector2(0.5f, 0.0f)));
	}
}
