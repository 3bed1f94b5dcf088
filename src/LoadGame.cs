/*
 * Shows a full-screen preloader image with a grey-backed white progress bar, then loads the scene
 * "Level_Demo" asynchronously. Start builds the 1x1 textures and the text style and starts Wait.
 * Wait starts Load after seven seconds. Until then, only Update moves the bar forward, at a
 * randomized rate. Once Load is running, it overwrites progress every frame from the real load
 * progress. The first left mouse press opens a URL once, and openedLink stops any later presses
 * from doing the same.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour
{
    private const float LOADER_BAR_BORDER = 4f;
    private const float LOADER_BAR_HEIGHT = 20f;
    private const float LOADER_BAR_WIDTH = 120f;

    private Rect backBox;
    private Texture2D blankTexture;
    public GameObject cameraObject;
    private Rect centeredBox;
    private string m_CurrentLoadingText = "Getting dressed...";
    private Texture2D loaderTextureBack;
    private bool m_CanContinue;

    private bool m_Loading = true;
    private GUIStyle m_TextStyle;
    private bool openedLink;
    private float progress;
    private SmartTexture2D PreloaderBack = new SmartTexture2D();

    /// <summary>
    /// Runs only after Wait's seven-second delay. A null operation from LoadLevelAsync ends the
    /// coroutine with m_Loading cleared and progress left where Update had it.
    /// </summary>
    private System.Collections.IEnumerator Load()
    {
        m_Loading = true;

        yield return new WaitForSeconds(0.25f);

        var op = Application.LoadLevelAsync("Level_Demo");

        if (op == null)
        {
            m_Loading = false;
            yield break;
        }

        while (op.progress < 1)
        {
            // Maps load progress onto the upper half of the bar, so op.progress 0.4 gives progress
            // 0.7. Update's own increment is replaced by this value on each pass.
            progress = 0.5f + (op.progress / 2f);

            // The checks run in order and are not exclusive, so each later match overwrites the
            // text. At op.progress 0.55, for example, the text ends as "Selecting street to
            // wreck...".
            if (op.progress > 0.1f)
            {
                m_CurrentLoadingText = "Drinking tea...";
            }
            if (op.progress > 0.2f)
            {
                m_CurrentLoadingText = "Reading paper...";
            }
            if (op.progress > 0.3f)
            {
                m_CurrentLoadingText = "Selecting walking stick...";
            }
            if (op.progress > 0.4f)
            {
                m_CurrentLoadingText = "Leaving house...";
            }
            if (op.progress > 0.5f)
            {
                m_CurrentLoadingText = "Selecting street to wreck...";
            }
            if (op.progress > 0.6f)
            {
                m_CurrentLoadingText = "Causing down-town havoc...";
            }
            if (op.progress > 0.7f)
            {
                m_CurrentLoadingText = "Looting punks...";
            }
            if (op.progress > 0.8f)
            {
                m_CurrentLoadingText = "Getting locked up...";
            }
            if (op.progress > 0.9f)
            {
                m_CurrentLoadingText = "Plotting escape!!!";
            }

            yield return new WaitForEndOfFrame();
        }
    }

    private System.Collections.IEnumerator Wait()
    {
        yield return new WaitForSeconds(7.0f);

        m_CanContinue = true;

        StartCoroutine(Load());
    }

    private void OnGUI()
    {
        GUI.DrawTexture(backBox, PreloaderBack.Texture);
        // The grey rectangle reaches 4 px past each side of the 160 px fill and starts 5 px
        // higher, so it frames the bar drawn on the next line.
        GUI.DrawTexture(new Rect((Screen.width/2) - 80 - LOADER_BAR_BORDER, (Screen.height / 2) + 200, 168, 28), loaderTextureBack); // a "grey" texture
        // The fill width scales with progress, so progress 0.5 draws 80 px.
        GUI.DrawTexture(new Rect((Screen.width / 2) - 80, (Screen.height / 2) + 205, 160 * progress, LOADER_BAR_HEIGHT), blankTexture);
    }

    private void Start()
    {
        Application.targetFrameRate = 60;
        backBox = new Rect(0, 0, Screen.width, Screen.height);
        PreloaderBack.TextureName = "PreloaderBack";
        // Each 1x1 texture is stretched by DrawTexture to fill its rectangle. Apply uploads the
        // single pixel that was just set.
        blankTexture = new Texture2D(1, 1);
        blankTexture.SetPixel(0, 0, Color.white);
        blankTexture.Apply();
        loaderTextureBack = new Texture2D(1, 1);
        loaderTextureBack.SetPixel(0, 0, Color.grey);
        loaderTextureBack.Apply();

        DrawingSettings.DetectDimensions();
        m_TextStyle = new GUIStyle();
        m_TextStyle.normal.textColor = Color.green;
        m_TextStyle.font = AVFontManager.Manager.GetFont(string.Empty, 60);
        m_TextStyle.alignment = TextAnchor.LowerCenter;
        m_TextStyle.wordWrap = true;
        StartCoroutine(Wait());
    }

    private void Update()
    {
        // At 60 fps each frame adds between about 0.00012 and 0.0024. Over Wait's seven seconds
        // the expected total is 7/14 × 1.05 ≈ 0.52.
        progress += 1 / 14f * Time.deltaTime * Random.Range(0.1f, 2f);
        if (!openedLink)
        {
            if (Input.GetMouseButtonDown(0))
            {
                openedLink = true;
                AVUtility.OpenURL("web adress");
            }
        }
    }
}
