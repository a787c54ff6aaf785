using UnityEngine;

public class viescriptobj : MonoBehaviour {

	// Written every frame by the owner's detect.
	public int vie;
}
