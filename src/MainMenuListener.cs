/*
 * An empty MonoBehaviour: the object it is added to gains no behaviour.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour
{
}
