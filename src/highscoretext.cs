using UnityEngine;

public class highscoretext : MonoBehaviour {

private float yuksekskor;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Read every frame; shows zero until a best time has been saved.
	yuksekskor = PlayerPrefs.GetFloat ("yuksekskor");
	
	GetComponent <GUIText> ().text = "best time : " + yuksekskor;
	
	}
}
