using UnityEngine;

public class quit : MonoBehaviour {

	public GUIText buton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  foreach (Touch touch in Input.touches)
    { 
	 
	 	 		// Any touch phase counts here, not only a touch that has just begun.
	 	 		if (buton.HitTest ( touch.position ) )
 		 
 		 {	 		 
 		 Application.Quit ();
		 PlayerPrefs.Save();
 		 }
	}
	
	}
}
