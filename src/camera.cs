using UnityEngine;

public class camera : MonoBehaviour {
	public Transform p1;
	public Transform p2;
	public Camera cam;
	public float p1Posx, p2Posx;
	public float p1Posz,p2Posz;
	public float camPosx;
	public float camPosz;
	public float HeightOffset = 1;	
	public float DistanceScale=1;
	void Update () {
		p1Posx = p1.position.x;
		p2Posx = p2.position.x;
		p1Posz = p1.position.z;
		p2Posz = p2.position.z;
		// The camera sits above the midpoint of the two players on the ground plane.
		camPosx = (p1Posx + p2Posx) /2;
		camPosz= (p1Posz + p2Posz) /2;
		Vector3 height= p2.position-p1.position;
		float cam1 = height.x*height.x;
		float cam2 = height.z*height.z;
		// Height grows with the distance between the players. If they are 3 apart in x and 4 in z,
		// this gives sqrt(27+48) ≈ 8.66, times DistanceScale, plus 2.
		float cam3 = Mathf.Sqrt(3*cam1+3*cam2)*DistanceScale +2;
		cam.transform.position = new Vector3(camPosx,cam3,camPosz);
}
}
