/*
 * Computes the screen rectangles for the options screen's title and its three setting headings,
 * and builds three pairs of minus and plus controls beside them. The heading rects are scaled and
 * centered here by hand, while the minus and plus controls get unscaled design values along with
 * AVScaleType.Height.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData
{
	void ConstructOptionsTextures()
	{
		// Each heading is centered by taking half the screen width minus half its scaled width.
		// Screen.width / 2 is integer division, so with HeightMultiplier 1.5 on a 1025-pixel
		// screen the title is 387 wide and x = 512 - 193.5 = 318.5.
		if(OptionsHeaderTexture != null)
		{
			float width = 258.0f * DrawingSettings.HeightMultiplier;
			float height = 72.0f * DrawingSettings.HeightMultiplier;
			
			OptionsTitleRect = new Rect(Screen.width / 2 - width / 2.0f, 30.0f * DrawingSettings.HeightMultiplier, width, height);
		}
		
		if(OptionsSensitivityTexture != null)
		{
			float width = 248.0f * DrawingSettings.HeightMultiplier;
			float height = 72.0f * DrawingSettings.HeightMultiplier;
			
			OptionsSensitivityRect = new Rect(Screen.width / 2 - width / 2.0f, 230.0f * DrawingSettings.HeightMultiplier, width, height);
		}
		
		if(OptionsSoundTexture != null)
		{
			float width = 144.0f * DrawingSettings.HeightMultiplier;
			float height = 58.0f * DrawingSettings.HeightMultiplier;
			
			OptionsSoundRect = new Rect(Screen.width / 2 - width / 2.0f, 430.0f * DrawingSettings.HeightMultiplier, width, height);
		}
		
		if(OptionsMusicTexture != null)
		{
			float width = 137.0f * DrawingSettings.HeightMultiplier;
			float height = 56.0f * DrawingSettings.HeightMultiplier;
			
			OptionsMusicRect = new Rect(Screen.width / 2 - width / 2.0f, 630.0f * DrawingSettings.HeightMultiplier, width, height);
		}
		
		// The headings sit 200 design units apart (230, 430, 630). The minus controls at
		// 315/515/715 and the plus controls at 300/500/700 follow the same step, and they are
		// built whether or not the heading textures are set.
		MinusA = new GUITextureControl(OptionsMinus.Texture, new Rect(-250, 315, 26, 15), AVScaleType.Height, new Vector2(0.5f, 0.0f));
		MinusB = new GUITextureControl(OptionsMinus.Texture, new Rect(-250, 515, 26, 15), AVScaleType.Height, new Vector2(0.5f, 0.0f));
		MinusC = new GUITextureControl(OptionsMinus.Texture, new Rect(-250, 715, 26, 15), AVScaleType.Height, new Vector2(0.5f, 0.0f));
			
		PlusA = new GUITextureControl(OptionsPlus.Texture, new Rect(250, 300, 40, 41), AVScaleType.Height, new Vector2(0.5f, 0.0f));
		PlusB = new GUITextureControl(OptionsPlus.Texture, new Rect(250, 500, 40, 41), AVScaleType.Height, new Vector2(0.5f, 0.0f));
		PlusC = new GUITextureControl(OptionsPlus.Texture, new Rect(250, 700, 40, 41), AVScaleType.Height, new Vector2(0.5f, 0.0f));
	}
}
