using UnityEngine;

public class restore_btn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start runs only once, so reactivating this later keeps it visible.
		gameObject.SetActive(false);
	}
}
