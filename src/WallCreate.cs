using UnityEngine;

/// <summary>
/// The endless wall set used from stage 4 on. Its children are the walls, each with a "zone" and a "stick",
/// and the "end_zone".
/// </summary>
public class WallCreate : MonoBehaviour {
	
	public static WallCreate	Instance;
	
	void Awake(){
		Instance = this;
	}
	
	/// <summary>
	/// Each wall gets a random material, shown by its tag: "1" stone, "2" ice, "3" wood, "4" metal, as
	/// myani.OnTriggerEnter reads it. Its zone and stick can be broken again.
	/// </summary>
	public void SetWall(){
		for(int i=0; i<transform.childCount; i++){
			Transform wall = transform.GetChild(i);
			if(wall.FindChild("zone") == null)
				continue;
			wall.tag = Random.Range(1, 5).ToString();
			wall.FindChild("zone").GetComponent<BoxCollider>().enabled = true;
			wall.FindChild("stick").GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	/// <summary>
	/// Puts the end_zone 65 beyond the last wall, as NextStage does for the fixed sets, and returns the last
	/// wall's local x.
	/// </summary>
	public float ActiveEndZone(){
		float fLast = 0f;
		for(int i=0; i<transform.childCount; i++){
			Transform wall = transform.GetChild(i);
			if(wall.FindChild("zone") != null)
				fLast = Mathf.Max(fLast, wall.localPosition.x);
		}
		Transform endZone = transform.FindChild("end_zone");
		Vector3 pos = endZone.localPosition;
		pos.x = 65.0f + fLast;
		endZone.localPosition = pos;
		endZone.GetComponent<BoxCollider>().enabled = true;
		return fLast;
	}
}
