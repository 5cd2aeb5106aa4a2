using UnityEngine;

public class ParticulaScript : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		// The particle object is destroyed five seconds after its first frame.
		Destroy(this.gameObject, 5);
	}
}
