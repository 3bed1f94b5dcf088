/*
 * Handles the character-select carousel on the game-over screen, keeps its unlock controls in step
 * with the centred skin, handles back presses and app pause or quit, and buys store upgrades with
 * coins. MoveCurrentSkinSelection is a coroutine that animates one carousel step, updates
 * m_CurrentSelectedSkin and then calls DecideUnlockCostumeButton, so the label, pad and run-again
 * button match the new skin while the models are still moving. The `moving` counter is shared by
 * every run of that coroutine and makes later runs wait until the current animation finishes.
 * Purchases change both the PlayerData and GameData copies of coins and levels, then rebuild
 * m_CoinCountString so DrawCoins shows the new balance.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData
{
	/// <summary>
	/// Sets the game-over controls for m_CurrentSelectedSkin. Index 0 and any unlocked skin get the
	/// same layout: empty label, padlock, unlock button and pad hidden, run-again shown. A locked
	/// skin (flag not 1) shows its price text and hides run-again. Its pad appears only when Coins
	/// reaches the compared price, so Coins 14,000 against a 15,000 price keeps it hidden. The
	/// locked branch does not set the padlock; MoveCurrentSkinSelection sets it. An index outside
	/// 0–9 matches no case and changes nothing.
	/// </summary>
	private void DecideUnlockCostumeButton()
	{
		// Past index 4 the flag and price names do not follow the index in order. Index 5 reads
		// SkinHUnlocked with SkinFPrice, 6 reads SkinGirlUnlocked with SkinGPrice, 7 reads
		// SkinNinjaUnlocked with SkinHPrice, 8 reads SkinFUnlocked with SkinIPrice, and 9 reads
		// SkinGUnlocked with a literal amount.
		switch (this.m_CurrentSelectedSkin)
		{
		case 0:
			this.m_CharacterUnlockLabel.DrawText = string.Empty;
			GUIGameover.ControlPadlock.Active = false;
			GUIGameover.ControlUnlockCostumeButton.Active = false;
			GUIGameover.ControlPad.Active = false;
			if (!GUIGameover.ControlRunAgainButton.Active)
			{
				GUIGameover.ControlRunAgainButton.Active = true;
			}
			break;
		// Each case's price is also written in its label text. Change both together.
		case 1:
			if (PlayerData.SkinBUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "15k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				// The test is a strict less-than, so a balance exactly equal to the price already
				// enables the pad.
				if (PlayerData.Coins < PlayerData.SkinBPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				GUIGameover.ControlPad.Active = false;
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 2:
			if (PlayerData.SkinCUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "20k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinCPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;		
		case 3:
			if (PlayerData.SkinDUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "25k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinDPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 4:
			if (PlayerData.SkinEUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "30k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinEPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 5:
			if (PlayerData.SkinHUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "50k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinFPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 6:
			if (PlayerData.SkinGirlUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "60k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinGPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 7:
			if (PlayerData.SkinNinjaUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "70k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinHPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 8:
			if (PlayerData.SkinFUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "80k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				if (PlayerData.Coins < PlayerData.SkinIPrice)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		case 9:
			if (PlayerData.SkinGUnlocked != 1)
			{
				this.m_CharacterUnlockLabel.DrawText = "90k coins to unlock";
				GUIGameover.ControlRunAgainButton.Active = false;
				// This case compares against the literal 90000 rather than a PlayerData price
				// field, so its amount lives only here and in the label.
				if (PlayerData.Coins < 90000)
				{
					GUIGameover.ControlPad.Active = false;
				}
				else
				{
					if (!GUIGameover.ControlPad.Active)
					{
						GUIGameover.ControlPad.Active = true;
					}
				}
			}
			else
			{
				if (!GUIGameover.ControlRunAgainButton.Active)
				{
					GUIGameover.ControlRunAgainButton.Active = true;
				}
				GUIGameover.ControlPad.Active = false;
				this.m_CharacterUnlockLabel.DrawText = string.Empty;
				GUIGameover.ControlPadlock.Active = false;
				GUIGameover.ControlUnlockCostumeButton.Active = false;
			}
			break;
		}
	}

	/// <summary>
	/// Returns GUI.Button's result, which is true on the frame the button is clicked. Only the y
	/// coordinate is scaled by DrawingSettings.HeightMultiplier, so yPos 100 with a multiplier of
	/// 1.5 draws at y 150. The x position, width and height come unscaled from the shared button
	/// fields.
	/// </summary>
	private bool DrawButton(float yPos, string text)
	{
		return GUI.Button(new Rect(this.m_ButtonXPos, yPos * DrawingSettings.HeightMultiplier, this.m_ButtonWidth, this.m_ButtonHeight), text);
	}

	/// <summary>
	/// The rect spans the full screen width from the scaled height down by Screen.height, so any
	/// horizontal centring comes from StyleMenuText's alignment.
	/// </summary>
	private void DrawCenteredText(float height, string text)
	{
		GUI.Label(new Rect(0f, height * DrawingSettings.HeightMultiplier, Screen.width, Screen.height), text, this.StyleMenuText);
	}

	/// <summary>
	/// Draws the coin icon and the cached m_CoinCountString. The purchase methods rebuild that
	/// string, so nothing is reformatted here each frame.
	/// </summary>
	private void DrawCoins()
	{
		GUI.DrawTexture(this.CoinCountImageRect, this.CoinCountTexture);
		GUI.Label(this.CoinCountTextRect, this.m_CoinCountString, this.StyleCoinsText);
	}

	/// <summary>
	/// Coroutine for one carousel step. skinFrom chooses four models: A on the left, B in the
	/// centre, C on the right, and D, which enters on the far side. With left true, C slides to the
	/// centre and the index rises; with left false, A does and the index falls. It waits while
	/// another run holds `moving`, takes the hold, and releases it on every exit path.
	/// </summary>
	private System.Collections.IEnumerator MoveCurrentSkinSelection(int skinFrom, bool left, bool forceStop)
	{
		// When nothing is moving, this yields once and so waits one frame. Otherwise the loop
		// below polls at each end of frame until the other run decrements `moving`.
		if (this.moving <= 0)
		{
			yield return true;
		}
		while (this.moving > 0)
		{
			yield return new WaitForEndOfFrame();
		}
		this.moving++;
		float t = 0f;
		// With timeScale 5, t goes from 0 to 1 in about 0.2 s of deltaTime. At 60 fps each frame
		// adds about 0.083, so the loop takes roughly 13 frames.
		float timeScale = 5f;
		// Hides every character so that only the four models picked below are shown again.
		Characters.Deactivate();
		GameObject skinA = null;
		GameObject skinB = null;
		GameObject skinC = null;
		GameObject skinD = null;
		// characterLocked belongs to the skin arriving in the centre and previousCharacterLocked
		// to the skin leaving it. When locked, a skin's centre brightness is 0.3 instead of 1.
		bool characterLocked = false;
		bool previousCharacterLocked = false;
		// Example: for skinFrom 3 with left true, GranBanana (C) moves to the centre,
		// SkinEUnlocked decides its lock and GranPanda enters. With left false, GranZombie (A)
		// moves in, SkinCUnlocked decides the lock and GranWonder enters. Case 0 never sets
		// previousCharacterLocked. Case 1 sets no lock when left is false, and case 9 none when
		// left is true.
		switch (skinFrom)
		{
		case 0:
			if (left && PlayerData.SkinBUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinFUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranDino;
			skinB = Characters.GranOriginal;
			skinC = Characters.GranWonder;
			skinD = ((!left) ? Characters.GranNinja : Characters.GranZombie);
			break;
		case 1:
			if (PlayerData.SkinBUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinCUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranOriginal;
			skinB = Characters.GranWonder;
			skinC = Characters.GranZombie;
			skinD = ((!left) ? Characters.GranDino : Characters.GranHippy);
			break;
		case 2:
			if (PlayerData.SkinCUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinDUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinBUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranWonder;
			skinB = Characters.GranZombie;
			skinC = Characters.GranHippy;
			skinD = ((!left) ? Characters.GranOriginal : Characters.GranBanana);
			break;
		case 3:
			if (PlayerData.SkinDUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinEUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinCUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranZombie;
			skinB = Characters.GranHippy;
			skinC = Characters.GranBanana;
			skinD = ((!left) ? Characters.GranWonder : Characters.GranPanda);
			break;
		case 4:
			if (PlayerData.SkinEUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinHUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinDUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranHippy;
			skinB = Characters.GranBanana;
			skinC = Characters.GranPanda;
			skinD = ((!left) ? Characters.GranZombie : Characters.GranGirl);
			break;
		case 5:
			if (PlayerData.SkinHUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinGirlUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinEUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranBanana;
			skinB = Characters.GranPanda;
			skinC = Characters.GranGirl;
			skinD = ((!left) ? Characters.GranHippy : Characters.GranNinja);
			break;
		case 6:
			if (PlayerData.SkinGirlUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinNinjaUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinHUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranPanda;
			skinB = Characters.GranGirl;
			skinC = Characters.GranNinja;
			skinD = ((!left) ? Characters.GranBanana : Characters.GranDino);
			break;
		case 7:
			if (PlayerData.SkinNinjaUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinFUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinGirlUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranGirl;
			skinB = Characters.GranNinja;
			skinC = Characters.GranDino;
			skinD = ((!left) ? Characters.GranPanda : Characters.GranOriginal);
			break;
		case 8:
			if (PlayerData.SkinFUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (left && PlayerData.SkinGUnlocked == 0)
			{
				characterLocked = true;
			}
			if (!left && PlayerData.SkinNinjaUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranNinja;
			skinB = Characters.GranDino;
			skinC = Characters.GranOriginal;
			skinD = ((!left) ? Characters.GranGirl : Characters.GranWonder);
			break;
		case 9:
			if (PlayerData.SkinGUnlocked == 0)
			{
				previousCharacterLocked = true;
			}
			if (!left && PlayerData.SkinFUnlocked == 0)
			{
				characterLocked = true;
			}
			skinA = Characters.GranDino;
			skinB = Characters.GranPenguin;
			skinC = Characters.GranOriginal;
			skinD = ((!left) ? Characters.GranNinja : Characters.GranWonder);
			break;
		}
		SkinnedMeshRenderer rendA = null;
		SkinnedMeshRenderer rendB = null;
		SkinnedMeshRenderer rendC = null;
		SkinnedMeshRenderer rendD = null;
		// Both arrow textures are switched on each time, including when the method exits early
		// below.
		GUIGameover.ControlTexLeft.Active = true;
		GUIGameover.ControlTexRight.Active = true;
		// Starting layout: A at x -0.2, dim, scale 1. B at the centre, white, scale 2. C at x 0.2,
		// darker, scale 1. D sits at scale 0 on the side it grows in from, x 0.2 when moving left
		// and -0.2 otherwise.
		if (skinA != null)
		{
			skinA.SetActiveRecursively(true);
			rendA = skinA.GetComponentInChildren<SkinnedMeshRenderer>();
			skinA.transform.localPosition = new Vector3(-0.2f, -0.1f, 1f);
			if (rendA != null)
			{
				rendA.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
			}
			skinA.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		if (skinB != null)
		{
			skinB.SetActiveRecursively(true);
			rendB = skinB.GetComponentInChildren<SkinnedMeshRenderer>();
			skinB.transform.localPosition = new Vector3(0f, -0.1f, 1f);
			if (rendB != null)
			{
				rendB.material.color = new Color(1f, 1f, 1f, 1f);
			}
			skinB.transform.localScale = new Vector3(2f, 2f, 2f);
		}
		if (skinC != null)
		{
			skinC.SetActiveRecursively(true);
			rendC = skinC.GetComponentInChildren<SkinnedMeshRenderer>();
			skinC.transform.localPosition = new Vector3(0.2f, -0.1f, 1f);
			if (rendC != null)
			{
				rendC.material.color = new Color(0.1f, 0.1f, 0.1f, 1f);
			}
			skinC.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		if (skinD != null)
		{
			skinD.SetActiveRecursively(true);
			rendD = skinD.GetComponentInChildren<SkinnedMeshRenderer>();
			skinD.transform.localPosition = new Vector3((!left) ? -0.2f : 0.2f, -0.1f, 1f);
			if (rendD != null)
			{
				rendD.material.color = new Color(0.1f, 0.2f, 0.2f, 1f);
			}
			skinD.transform.localScale = new Vector3(0f, 0f, 0f);
		}
		// Resets every dot to the unselected texture. The selected texture goes back on the
		// current index either at an early exit or after the index is stepped.
		foreach (GUITextureControl tex in GUIGameover.SelectionDots)
		{
			tex.DrawTexture = GUIGameover.TextureCharacterDot;
		}
		// The padlock follows the arriving skin's lock state even when the step is then cancelled
		// below.
		if (characterLocked)
		{
			GUIGameover.ControlPadlock.Active = true;
		}
		else
		{
			GUIGameover.ControlPadlock.Active = false;
		}
		// firstAfterDead skips the early exits once, because it is cleared straight after.
		// Otherwise the step is cancelled when forceStop is set, or when the model that would move
		// to the centre is null. A cancelled step leaves the index unchanged and keeps the static
		// layout placed above.
		if (!this.firstAfterDead)
		{
			if (forceStop)
			{
				this.moving--;
				GUIGameover.SelectionDots[this.m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
				yield break;
			}
			if (left && skinC == null)
			{
				this.moving--;
				GUIGameover.SelectionDots[this.m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
				yield break;
			}
			if (!left && skinA == null)
			{
				this.moving--;
				GUIGameover.SelectionDots[this.m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
				yield break;
			}
		}
		this.firstAfterDead = false;
		// Stepping wraps within 0–8: decrementing 0 gives 8 and incrementing 8 gives 0. An index
		// of 9 stepped left also becomes 0.
		if (!left)
		{
			this.m_CurrentSelectedSkin--;
		}
		else
		{
			this.m_CurrentSelectedSkin++;
		}
		if (this.m_CurrentSelectedSkin < 0)
		{
			this.m_CurrentSelectedSkin = 8;
		}
		if (this.m_CurrentSelectedSkin > 8)
		{
			this.m_CurrentSelectedSkin = 0;
		}
		GUIGameover.SelectionDots[this.m_CurrentSelectedSkin].DrawTexture = GUIGameover.TextureCharacterDotSelect;
		// Runs before the animation starts, so the unlock controls switch at once rather than when
		// the models settle.
		this.DecideUnlockCostumeButton();
		bool movingCharacters = true;
		while (movingCharacters)
		{
			// t is clamped before drawing, so the last frame is drawn at exactly 1. For example,
			// 0.95 plus 0.083 gives 1.033, which becomes 1; that frame is drawn and then the loop
			// ends.
			if (t >= 1f)
			{
				t = 1f;
				movingCharacters = false;
			}
			// Moving left: A shrinks from 1 to 0. B shrinks from 2 to 1, slides to -0.2 and dims
			// to 0.1. C grows from 1 to 2, slides to the centre and brightens to 1, or to 0.3 when
			// locked. D grows from 0 to 1 at a fixed 0.1 tint.
			if (left)
			{
				if (skinA != null)
				{
					float scaleA = Mathf.Lerp(1f, 0f, t);
					skinA.transform.localScale = new Vector3(scaleA, scaleA, scaleA);
				}
				if (skinB != null)
				{
					float scaleB = Mathf.Lerp(2f, 1f, t);
					skinB.transform.localScale = new Vector3(scaleB, scaleB, scaleB);
					float xPosB = Mathf.Lerp(0f, -0.2f, t);
					skinB.transform.localPosition = new Vector3(xPosB, -0.1f, 1f);
					float brightnessB = Mathf.Lerp((!previousCharacterLocked) ? 1f : 0.3f, 0.1f, t);
					// Every material slot on the renderer is tinted here, while setup changed only
					// .material.
					foreach (Material material in rendB.materials)
					{
						material.color = new Color(brightnessB, brightnessB, brightnessB, 1f);
					}
				}
				if (skinC != null)
				{
					float scaleC = Mathf.Lerp(1f, 2f, t);
					skinC.transform.localScale = new Vector3(scaleC, scaleC, scaleC);
					float xPosC = Mathf.Lerp(0.2f, 0f, t);
					skinC.transform.localPosition = new Vector3(xPosC, -0.1f, 1f);
					float brightnessC = Mathf.Lerp(0.1f, (!characterLocked) ? 1f : 0.3f, t);
					foreach (Material material in rendC.materials)
					{
						material.color = new Color(brightnessC, brightnessC, brightnessC, 1f);
					}
				}
				if (skinD != null)
				{
					float scaleD = Mathf.Lerp(0f, 1f, t);
					skinD.transform.localScale = new Vector3(scaleD, scaleD, scaleD);
					foreach (Material material in rendD.materials)
					{
						material.color = new Color(0.1f, 0.1f, 0.1f, 1f);
					}
				}
			}
			else
			{
				// Mirror of the left branch: A grows to the centre and takes the arrival
				// brightness, B moves out to x 0.2 and dims, C shrinks away and D grows in at
				// -0.2.
				if (skinA != null)
				{
					float scaleA = Mathf.Lerp(1f, 2f, t);
					skinA.transform.localScale = new Vector3(scaleA, scaleA, scaleA);
					float xPosA = Mathf.Lerp(-0.2f, 0f, t);
					skinA.transform.localPosition = new Vector3(xPosA, -0.1f, 1f);
					float brightnessA = Mathf.Lerp(0.1f, (!characterLocked) ? 1f : 0.3f, t);
					foreach (Material material in rendA.materials)
					{
						material.color = new Color(brightnessA, brightnessA, brightnessA, 1f);
					}
				}
				if (skinB != null)
				{
					float scaleB = Mathf.Lerp(2f, 1f, t);
					skinB.transform.localScale = new Vector3(scaleB, scaleB, scaleB);
					float xPosB = Mathf.Lerp(0f, 0.2f, t);
					skinB.transform.localPosition = new Vector3(xPosB, -0.1f, 1f);
					float brightnessB = Mathf.Lerp((!previousCharacterLocked) ? 1f : 0.3f, 0.1f, t);
					foreach (Material material in rendB.materials)
					{
						material.color = new Color(brightnessB, brightnessB, brightnessB, 1f);
					}
				}
				if (skinC != null)
				{
					float scaleC = Mathf.Lerp(1f, 0f, t);
					skinC.transform.localScale = new Vector3(scaleC, scaleC, scaleC);
				}
				if (skinD != null)
				{
					float scaleD = Mathf.Lerp(0f, 1f, t);
					skinD.transform.localScale = new Vector3(scaleD, scaleD, scaleD);
					foreach (Material material in rendD.materials)
					{
						material.color = new Color(0.1f, 0.1f, 0.1f, 1f);
					}
				}
			}
			// Time.deltaTime is scaled by Time.timeScale, so while timeScale is 0 (as set on
			// pause) t stops advancing and the loop keeps waiting.
			t += Time.deltaTime * timeScale;
			yield return new WaitForEndOfFrame();
		}
		// Releases the hold so that a run waiting in the poll loop above can begin its step.
		this.moving--;
		yield break;
	}

	/// <summary>
	/// Purchase methods call this when the balance is too low; its body is empty, so nothing
	/// visible happens in that case.
	/// </summary>
	protected void NotEnoughCoins()
	{
	}

	/// <summary>
	/// Opens statistics, plays the forward sound, then re-runs the achievement check.
	/// </summary>
	private void OnAchievementsPressed()
	{
		this.OpenStatistics();
		AudioManager.PlayMenuForward();
        this.CheckForAchievements();
	}
	
	/// <summary>
	/// Passes a fixed string to AVUtility.OpenURL.
	/// </summary>
	private void OnAndroidPressed()
	{
		AVUtility.OpenURL("website");
	}

	/// <summary>
	/// Sets leftApp on every call. Only when a run is in progress does it switch to Pause, freeze
	/// time with timeScale 0 and fill the pause labels from the current run. The multiplier label
	/// shows the sum of both multipliers, so 3 and 2 display as "5".
	/// </summary>
	private void OnApplicationPause()
	{
		this.leftApp = true;
		if (GameData.GameState == GameState.Playing)
		{
			GameData.GameState = GameState.Pause;
			Time.timeScale = 0f;
			GUIPause.LabelScoreText.DrawText = AVUtility.NumberWithCommas((int)GameData.ScoreThisRun);
			GUIPause.LabelDistanceText.DrawText = AVUtility.NumberWithCommas(GameData.DistanceThisRun);
			GUIPause.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsCollectedOnRun);
			GUIPause.LabelMultiplierText.DrawText = (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString();
		}
	}

	/// <summary>
	/// Same pause handling as OnApplicationPause but without setting leftApp.
	/// </summary>
	private void OnApplicationQuit()
	{
		if (GameData.GameState == GameState.Playing)
		{
			GameData.GameState = GameState.Pause;
			Time.timeScale = 0f;
			GUIPause.LabelScoreText.DrawText = AVUtility.NumberWithCommas((int)GameData.ScoreThisRun);
			GUIPause.LabelDistanceText.DrawText = AVUtility.NumberWithCommas(GameData.DistanceThisRun);
			GUIPause.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsCollectedOnRun);
			GUIPause.LabelMultiplierText.DrawText = (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString();
		}
	}

    /// <summary>
    /// Logs the press and asks the Google Play manager singleton to show the leaderboard named by
    /// LEADERBOARD_ID.
    /// </summary>
    private void LeaderboardMorePressed()
    {
        print("Leaderboard More Pressed");

        SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById(LEADERBOARD_ID);
    }


	/// <summary>
	/// Does the cleanup for the current menu, then runs the common return to the main menu after
	/// the switch. Options saves the slider positions to PlayerData, mirrors them into GameData and
	/// applies the music volume at once. MenuMoreCoins returns early to the store instead, but only
	/// when m_WasInStore is set; otherwise it breaks and falls into the main-menu path. Any other
	/// state goes straight to the menu.
	/// </summary>
	private void OnBackPressed()
	{
		switch (GameData.GameState)
		{
		case GameState.MenuStatistics:
			this.UnloadAchievements();
			break;
		case GameState.MenuOptions:
			PlayerData.Sensitivity = this.m_SensitivitySlider.sliderPos;
			PlayerData.Music = this.m_MusicSlider.sliderPos;
			PlayerData.Sound = this.m_SoundSlider.sliderPos;
			GameData.OptionSensitivity = PlayerData.Sensitivity;
			GameData.OptionMusicVolume = PlayerData.Music;
			GameData.OptionSoundVolume = PlayerData.Sound;
			this.m_MusicSource.volume = GameData.OptionMusicVolume;
			this.UnloadOptions();
			break;
		case GameState.MenuStore:
			this.UnloadStore();
			break;
		case GameState.MenuMoreCoins:
			if (!this.m_WasInStore)
			{
				break;
			}
			// The flag is cleared before the store reopens, so the next back press from here goes
			// to the main menu.
			this.m_WasInStore = false;
			AudioManager.PlayMenuBack();
			this.m_TouchScroll.gameObject.active = false;
			Characters.Deactivate();
			Characters.Back.SetActiveRecursively(false);
			this.OnStorePressed();
			return;
		}
		this.OpenMenu();
		AudioManager.PlayMenuBack();
		this.m_TouchScroll.gameObject.active = false;
		Characters.Deactivate();
		Characters.Back.SetActiveRecursively(false);
	}

	/// <summary>
	/// Boost is a consumable with no level cap. CoinsToSpend is first resynced from
	/// PlayerData.Coins, so the check uses the saved balance. With Coins 500 and a price of 200,
	/// the result is Coins 300, Boost raised by one and the button level updated.
	/// </summary>
	protected void OnBuyBoost()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		if (GameData.CoinsToSpend >= PlayerData.BoostPrice)
		{
			PlayerData.Coins -= PlayerData.BoostPrice;
			PlayerData.Boost++;
			GameData.CoinsToSpend = PlayerData.Coins;
			GameData.BoostQuantity = PlayerData.Boost;
			this.StoreButtonBoost.Level = PlayerData.Boost;
			AudioManager.PlayShopUpgrade();
			this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
		}
		else
		{
			this.NotEnoughCoins();
		}
	}

	/// <summary>
	/// Only levels 0–4 can be bought, and the level indexes the price array. The check uses
	/// CoinsToSpend without resyncing it first. The line after the purchase reads the price at the
	/// new level, so the array needs at least six entries. Example: at level 2 with a price of 1000
	/// and both balances 1500, CoinMultiplier becomes 3, Coins 500 and the button shows the level-3
	/// price.
	/// </summary>
	protected void OnBuyCoinMultiplier()
	{
		if (GameData.CoinMultiplierLevel < 5)
		{
			if (GameData.CoinsToSpend >= PlayerData.CoinMultiplierPrices[GameData.CoinMultiplierLevel])
			{			
				// Runs when CoinsToSpend passed the check but the saved Coins is below the price.
				// The multiplier drops by one (never below 0), a dialog is shown and the price is
				// still subtracted. With Coins 800 and a price of 1000, Coins goes to -200 and is
				// then clamped to 0.
				if (PlayerData.Coins < PlayerData.CoinMultiplierPrices[GameData.CoinMultiplierLevel])
				{
					if (PlayerData.CoinMultiplier > 0)
					{
						PlayerData.CoinMultiplier--;
					}
					AVDialogBox.showConfirmBox("Crazy Gran  is ANGRY", "Cheating is bad mmkay.");
				}
				else
				{
					PlayerData.CoinMultiplier++;
				}
				PlayerData.Coins -= PlayerData.CoinMultiplierPrices[GameData.CoinMultiplierLevel];
				if (PlayerData.Coins < 0)
				{
					PlayerData.Coins = 0;
				}
				GameData.CoinsToSpend = PlayerData.Coins;
				// The GameData level is taken from PlayerData afterwards, so it follows either the
				// raise or the drop made above.
				GameData.CoinMultiplierLevel = PlayerData.CoinMultiplier;
				this.StoreButtonCoinMultiplier.Level = PlayerData.CoinMultiplier;
				this.StoreButtonCoinMultiplier.MonetaryAmount = PlayerData.CoinMultiplierPrices[GameData.CoinMultiplierLevel];
				AudioManager.PlayShopUpgrade();
				this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                CheckForAchievements();
			}
			else
			{
				this.NotEnoughCoins();
			}
		}
	}

	/// <summary>
	/// Works the same way as OnBuyBoost: resync the balance, check it with &gt;=, deduct the price
	/// and raise the double-jump count with no cap.
	/// </summary>
	protected void OnBuyDoubleJump()
	{
		GameData.CoinsToSpend = PlayerData.Coins;
		if (GameData.CoinsToSpend >= PlayerData.DoubleJumpPrice)
		{
			PlayerData.Coins -= PlayerData.DoubleJumpPrice;
			PlayerData.DoubleJump++;
			GameData.CoinsToSpend = PlayerData.Coins;
			GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
			this.StoreButtonDoubleJump.Level = PlayerData.DoubleJump;
			AudioManager.PlayShopUpgrade();
			this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);

		}
		else
		{
			this.NotEnoughCoins();
		}
	}

	/// <summary>
	/// Follows the same steps as OnBuyCoinMultiplier using the invincibility level and price array,
	/// including the drop and clamp when the saved Coins is below the price. The price array needs
	/// at least six entries for the read after a purchase.
	/// </summary>
	protected void OnBuyInvincibility()
	{
		if (GameData.InvincibilityLevel < 5)
		{
			if (GameData.CoinsToSpend >= PlayerData.InvincibilityPrices[GameData.InvincibilityLevel])
			{
				if (PlayerData.Coins < PlayerData.InvincibilityPrices[GameData.InvincibilityLevel])
				{
					if (PlayerData.Invincibility > 0)
					{
						PlayerData.Invincibility--;
					}
					AVDialogBox.showConfirmBox("Crazy Gran  is ANGRY", "Cheating is bad mmkay.");
				}
				else
				{
					PlayerData.Invincibility++;
				}
				PlayerData.Coins -= PlayerData.InvincibilityPrices[GameData.InvincibilityLevel];
				if (PlayerData.Coins < 0)
				{
					PlayerData.Coins = 0;
				}
				GameData.CoinsToSpend = PlayerData.Coins;
				GameData.InvincibilityLevel = PlayerData.Invincibility;
				this.StoreButtonInvincibility.Level = PlayerData.Invincibility;
				this.StoreButtonInvincibility.MonetaryAmount = PlayerData.InvincibilityPrices[GameData.InvincibilityLevel];
				AudioManager.PlayShopUpgrade();
				this.m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
                CheckForAchievements();
			}
			else
			{
				this.NotEnoughCoins();
			}
		}
	}
}
