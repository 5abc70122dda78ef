/*
 * Picks one of four key objects at random and keeps only that one active each frame.
 */
using UnityEngine;

public class randomkey : MonoBehaviour {

public GameObject key1;
public GameObject key2;
public GameObject key3;
public GameObject key4;
	private float random;
	
	// Use this for initialization
	void Start () {

		// The integer overload returns 1 to 4, since its upper bound is excluded.
		random = Random.Range (1,5);
	}
	
	// Update is called once per frame
	void Update () {
	if (random > 4)
	{
		random = Random.Range (1,5);
	}
	// Each branch enables one key and disables the other three.
	if (random == 1)
	{
		key1.active = true;
			key2.active = false;
			key3.active = false;
			key4.active = false;
	}
	if (random == 2)
	{
		key1.active = false;
			key2.active = true;
			key3.active = false;
			key4.active = false;
	}
	
			if (random == 3)
	{
		key1.active = false;
			key2.active = false;
			key3.active = true;
			key4.active = false;
	}
	
	if (random == 4)
	{
		key1.active = false;
			key2.active = false;
			key3.active = false;
			key4.active = true;
	}
}
}
