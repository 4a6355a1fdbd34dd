using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class OutOfCoinsMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnCancelBtnClick()
    {
        Close();
    }

    public void Close()
    {
        Destroy(gameObject); 
    }
}
