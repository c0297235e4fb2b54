using UnityEngine;

public class BallDetection : MonoBehaviour {

	public Sphere sphere;
    public bool baseLine;

    private GameObject[] goalRing;
    private GameObject nearestRing;




	// Use this for initialization
	void Start ()
    {
        sphere = (Sphere) FindObjectOfType(typeof(Sphere));
        goalRing = GameObject.FindGameObjectsWithTag("GoalRings");
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
    {
        Debug.Log("check: ball detected outside, resetting player and ball position to baseline");
		// Keeps the last ring within 12 units in tag order, not the closest; with none in range,
		// nearestRing keeps its earlier value, and with no ring yet no throw-in starts.
		foreach(GameObject ring in goalRing)
		{
			float dist = Vector3.Distance(gameObject.transform.position, ring.transform.position);
			if (dist < 12)
			{
				nearestRing = ring;
                Debug.Log(nearestRing.transform.position);
			}
		}
		if (nearestRing == null)
			return;

		sphere.GetComponent<MeshRenderer>().enabled = true;
		sphere.owner = null;
		Camera.main.GetComponent<InGameState>().state = InGameState.GameState.THROW_IN;
        // The throw-in spot uses the ring's x and z at the ball's current height.
        Camera.main.GetComponent<InGameState>().positionSide = new Vector3(nearestRing.transform.position.x, sphere.gameObject.transform.position.y, nearestRing.transform.position.z);
        Camera.main.GetComponent<InGameState>().baseLine = baseLine;
    }

}
