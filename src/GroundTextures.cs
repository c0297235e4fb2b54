/*
 * At start, picks a random texture set from 1 to 5 and stores it in the static TexturesNumber. It
 * then loads the matching background and ground textures from Resources.
 */
using UnityEngine;

public class GroundTextures : MonoBehaviour {

    public static int TexturesNumber = 1;
	public Material bg;
	public Material ground;

	// Use this for initialization
	void Start () {
        Debug.LogError("Groundddd" + gameObject.name);
        int i = UnityEngine.Random.Range(1, 6);
        TexturesNumber = i;

        // These are the assigned Material assets themselves, so every object sharing bg or ground
        // shows the new texture.
        bg.mainTexture = Instantiate(Resources.Load("Textures/" + i)) as Texture2D;
        ground.mainTexture = Instantiate(Resources.Load("Textures/g" + i)) as Texture2D;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
