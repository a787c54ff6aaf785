using UnityEngine;

public class suprimer : MonoBehaviour {
	public float clock = 0;
	public float temp = 2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        PhotonView recupereUser = GetComponent<PhotonView>();
		if (recupereUser.isMine)
		{
			clock += Time.deltaTime;
			if(clock>temp)
			{
                PhotonNetwork.Destroy(gameObject);
			}
		}
	}
}
