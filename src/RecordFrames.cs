/*
 * Empty component; its Start and Update do nothing at all.
 */
using UnityEngine;

public class RecordFrames : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

}
