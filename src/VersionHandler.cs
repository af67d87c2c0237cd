using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the version string once at start; the build field is not displayed.
/// </summary>
public class VersionHandler : MonoBehaviour {

	public Text versionInfoText;
	public string version = "0.0.0";
	public string build = string.Empty;

	// Use this for initialization
	void Start () {
		// Changing the version after start does not update the label.
		versionInfoText.text = "version " + version;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
