/*
 * Puts the boot material whose index is saved under "bt" on this object's MeshRenderer once, at
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class bootroom : MonoBehaviour {

    private int style;
    public Material[] BootMaterials;
	
	void Start ()
    {
        style = PlayerPrefs.GetInt("bt");
        gameObject.GetComponent<MeshRenderer>().material = BootMaterials[style];
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
