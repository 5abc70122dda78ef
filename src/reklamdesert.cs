using UnityEngine;

public class reklamdesert : MonoBehaviour {
	
	public GUITexture buton;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		    foreach (Touch touch in Input.touches) {
			// Only a touch's first frame counts, so holding the button opens the store once.
			if  (touch.phase == TouchPhase.Began)
			{
			if (buton.HitTest ( touch.position ) ) {
			    Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.horrordesert");
			  }
		}
		
	}
	
}
}
