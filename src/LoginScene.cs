using UnityEngine;
public class LoginScene : MonoBehaviour
{
public TextMesh placeholderText;
public TextMesh loadingText;
	public RevMobAds revmob = null;
	
	// The style for the placeholder
	public GUIStyle style;
	
	// Text content that is currently in the input
	private string str = string.Empty;
	
	// Boolean to check if the loading screen is currently displayed
	private bool loadingScreen;
	
    void Awake() {
    }
    // Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
	   	if (Input.GetMouseButtonDown(0))
					{
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						// Buttons need colliders, and only the nearest hit is checked.
						if (Physics.Raycast(ray, out hit))
						{
							if (hit.collider.gameObject.tag == "FBBut")
							{
								
							}
							if (hit.collider.gameObject.tag == "SaveBut")
							{
								showLoadingText();
								Application.LoadLevel("Level_Demo");
								
							}
						}
					}
	}
	
	// Displays the loading text
	public void showLoadingText()
	{
	if (revmob!=null)
		{
		revmob.HideBanner();
		}
		// Every Renderer is hidden here, including the loading text's, so the loading text must be
		// re-enabled after this loop.
		var allObj = FindObjectsOfType(typeof(Renderer)) as Renderer[];
		foreach (var w in allObj)
				{
					w.GetComponent<Renderer>().enabled = false;
				}
		
			
			
			// OnGUI draws no Renderer, so the loop above leaves the text field visible; this flag
			// is what hides it.
			loadingScreen = true;
			loadingText.GetComponent<Renderer>().enabled = true;
			loadingText.text = "LOADING......";
	}
	
   void OnGUI ()
	{
		// Find the point in pixels for the 3d text
		Vector3 placeHolderPos = Camera.main.WorldToScreenPoint(placeholderText.transform.position);
		
		// Only display the GUI if the loading screen isn't there
		if(!loadingScreen)
		{
			// Display the text field at the point of the 3d text
			str = GUI.TextField(new Rect(placeHolderPos.x, Screen.height - placeHolderPos.y, 400, 40), str, style);
		}
	}
	}
