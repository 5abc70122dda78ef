using UnityEngine;

public class siteac : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Public with one string parameter, so a Button's OnClick can call it.
	/// </summary>
	public void reklamac(string url)
	{
		Application.OpenURL (url);
	}

}
