using UnityEngine;

public class moveLand : MonoBehaviour
{
	public Rigidbody m_rigid;
	private Vector3 m_v = new Vector3(1.5f,0f,0f);

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 p = transform.position + m_v; 
		// Steps 0.15 units (10% of m_v) per frame, so speed tracks frame rate.
		transform.position = Vector3.Lerp (transform.position, p, 0.1f);
	}
}
