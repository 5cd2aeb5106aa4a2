using UnityEngine;

public class escolhaFile : MonoBehaviour {

	/// <summary>
	/// Set to 1 or 2 by the menu before the Game scene loads.
	/// </summary>
	public int fileEscolhido;

    // Allows persistency across scenes.
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
