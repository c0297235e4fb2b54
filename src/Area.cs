/*
 * Logs the name of each collider entering this trigger, and sets a leaving Player's inArea flag to
 * false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Area : MonoBehaviour {
  
    public Sphere sphere;

    void OnTriggerEnter(Collider other)
    {        
        Debug.Log("name of other " + other.gameObject.name);
        if (other.gameObject.GetComponent<Player>())
        {
        }
        if (other.gameObject.tag == "Ball")
        {     
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponent<Player>())
        {
            other.gameObject.GetComponent<Player>().inArea = false;
        }
    }
}
