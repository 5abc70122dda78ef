using UnityEngine;

/// <summary>
/// Holds four scene object references; its Start and Update do nothing.
/// </summary>
public class durdur : MonoBehaviour {
	
	public GameObject anlatim;
	public GameObject run;
	public GameObject ilkkamera;
	public GameObject ikincikamera;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
