/*
 * Alternates the Image's sprite between sp and sp1 on a fixed cadence.
 */
using UnityEngine;

public class ControlTypeSprite : MonoBehaviour {

    public Sprite sp;
    public Sprite sp1;
    public float duringTime;
    public float needDuringTime = 1;
    public bool showImage = true; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    print ("..............."+duringTime);
	    // The counter grows by 0.01 per frame, not by elapsed time, so with needDuringTime 1 the
	    // sprite swaps every 100 frames whatever the frame rate.
	    duringTime += 0.01f;
        if (duringTime >= needDuringTime)
        {
	        
		    if(showImage == true){
                GetComponent<UnityEngine.UI.Image> ().sprite = sp;
                showImage = !showImage;
            }
	    	else{
                GetComponent<UnityEngine.UI.Image> ().sprite = sp1;
                showImage = !showImage;
            }
            
            duringTime = 0;
            
        }
    }
}
