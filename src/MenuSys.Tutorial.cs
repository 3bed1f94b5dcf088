/*
 * Creates the tutorial image controls and the four direction arrows, each placed at (0, 0) with
 * anchor (0.5, 0.5) and each starting inactive. The jump, slide, corner, tilt and multiplier
 * images are children of the ChavBash control, which is the root of that group, while the arrow
 * controls are left unparented.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData
{
  public void ConstructTutorial()
  {
    // 891 / 2 and 504 / 2 are integer divisions, giving a 445 by 252 rect. The other images give
    // their sizes undivided.
    GUITutorial.ControlChavBashTexture = new GUITextureControl(GUITutorial.ChavBashTex, new Rect(0, 0, 891 / 2, 504 / 2), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    // Each control is set inactive right after it is constructed, so nothing in this method makes
    // a tutorial image or arrow active.
    GUITutorial.ControlChavBashTexture.Active = false;
    GUITutorial.ControlJumpTexture = new GUITextureControl(GUITutorial.JumpTex, new Rect(0, 0, 494, 300), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlJumpTexture.Active = false;
    GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlJumpTexture);

    GUITutorial.ControlSlideTexture = new GUITextureControl(GUITutorial.SlideTex, new Rect(0, 0, 494, 300), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlSlideTexture.Active = false;
    GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlSlideTexture);

    GUITutorial.ControlCornerTexture = new GUITextureControl(GUITutorial.CornerTex, new Rect(0, 0, 400, 161), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlCornerTexture.Active = false;
    GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlCornerTexture);

    GUITutorial.ControlTiltTexture = new GUITextureControl(GUITutorial.TiltTex, new Rect(0, 0, 489, 252), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlTiltTexture.Active = false;
    GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlTiltTexture);

    GUITutorial.ControlMultiplierTexture = new GUITextureControl(GUITutorial.MultiplierTex, new Rect(0, 0, 485, 311), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlMultiplierTexture.Active = false;
    GUITutorial.ControlChavBashTexture.Children.Add(GUITutorial.ControlMultiplierTexture);

    // The up and down arrows are 106 wide by 208 tall, and the left and right arrows swap those
    // sizes to 208 by 106.
    GUITutorial.ControlUpArrow = new GUITextureControl(GUITutorial.TexUpArrow, new Rect(0, 0, 106, 208), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlUpArrow.Active = false;

    GUITutorial.ControlDownArrow = new GUITextureControl(GUITutorial.TexDownArrow, new Rect(0, 0, 106, 208), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlDownArrow.Active = false;

    GUITutorial.ControlLeftArrow = new GUITextureControl(GUITutorial.TexLeftArrow, new Rect(0, 0, 208, 106), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlLeftArrow.Active = false;

    GUITutorial.ControlRightArrow = new GUITextureControl(GUITutorial.TexRightArrow, new Rect(0, 0, 208, 106), AVScaleType.Height, new Vector2(0.5f, 0.5f));
    GUITutorial.ControlRightArrow.Active = false;
  }
}
