/*
 * Holds the camera above the midpoint of the two players' x and z positions. Its height grows with
 * their horizontal distance, so both players stay in view.
 */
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
		camPosx = (p1Posx + p2Posx) /2;
		camPosz= (p1Posz + p2Posz) /2;
		Vector3 between= p2.position-p1.position;
		float squareX = between.x*between.x;
		float squareZ = between.z*between.z;
		// Height is the horizontal distance times √3, times DistanceScale, plus 2. Players 4 apart
		// with scale 1 give √48 + 2 ≈ 8.93.
		float height = Mathf.Sqrt(3*squareX+3*squareZ)*DistanceScale +2;
		cam.transform.position = new Vector3(camPosx,height,camPosz);
}
}
