using UnityEngine;

public class facebooksayfamiz : MonoBehaviour {
	public GUITexture buton;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		foreach (Touch touch in Input.touches) {
			// Only a touch's first frame counts, so one tap opens the page once.
			if  (touch.phase == TouchPhase.Began)
			{
			if (buton.HitTest ( touch.position ) ) {
			    Application.OpenURL("http://www.facebook.com/ExampleStudioPage");
			  }
		}
		
	}
	
}
}
