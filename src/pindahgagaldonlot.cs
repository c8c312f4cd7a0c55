/*
 * Shows this object at y -7.5 while mainscript.gagaldonlot is 1 and parks it at y -10 otherwise.
 * pindahaku records the current placement, so the position is written only when the flag changes.
 * A tap spawns the dummy prefab.
 */
using UnityEngine;

public class pindahgagaldonlot : MonoBehaviour {
 	int pindahaku;
 	Vector3 osp;
 	public GameObject dummy;
	// Use this for initialization
	void Start () {
		transform.position  = new Vector3(gameObject.transform.position.x, -10f, gameObject.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(mainscript.gagaldonlot == 1 && pindahaku==0)
		{
			pindahaku = 1;
			transform.position  = new Vector3(gameObject.transform.position.x, -7.5f, gameObject.transform.position.z);
		}
		else
		if(mainscript.gagaldonlot == 0 && pindahaku==1)
		{
			pindahaku = 0;
			transform.position  = new Vector3(gameObject.transform.position.x, -10f, gameObject.transform.position.z);
		}
	}
	void OnMouseUp(){
					osp = new Vector3(0f,30f,1f);
					Instantiate(dummy, osp, Quaternion.identity);
	}
}
