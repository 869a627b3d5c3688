using UnityEngine;

public class autoDestroy : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Removes shells that fall below y −20 so they don't pile up.
		if(transform.position.y < -20){
			Destroy( gameObject ); 
		} 
	}
}
