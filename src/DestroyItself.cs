using UnityEngine;

public class DestroyItself : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Only an object named exactly "Light" goes after 3 seconds; everything else lasts 5.
        if (gameObject.name.Equals("Light"))
        {
            Invoke("destroyNow", 3);
        }
        else
        {
            Invoke("destroyNow", 5);
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
    void destroyNow()
    {
        Destroy(gameObject);
    }
}
