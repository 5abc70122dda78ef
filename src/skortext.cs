using UnityEngine;

public class skortext : MonoBehaviour {
	
	private float skor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
// Shows the seconds counted by key.cs, which change once per whole second.
skor = PlayerPrefs.GetFloat ("skor");
GetComponent <GUIText> ().text = "time : " + skor;

	}
}
