/*
 * Handlers that forward UI values to EasyTouch settings and add or remove layers 8, 9 and 10 from
 * its 3D pickable mask.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour {

    public MultiLayerUI()
    {
	}

	public void SetAutoSelect( bool value ){
		EasyTouch.SetEnableAutoSelect(value);
	}

	public void SetAutoUpdate( bool value ){
		EasyTouch.SetAutoUpdatePickedObject(value);
	}


	public void Layer1( bool value){
		LayerMask mask = EasyTouch.Get3DPickableLayer();
		if ( value)
			mask = mask | (1 << 8);
		else{
			// The two negations clear the bit: with layers 8 and 9 pickable, Layer1(false) leaves
			// only 9, and a bit already clear stays clear.
			mask = ~mask;
			mask = ~(mask | (1<<8));
		}
		EasyTouch.Set3DPickableLayer( mask );
	}

	public void Layer2( bool value ){
		LayerMask mask = EasyTouch.Get3DPickableLayer();
		if ( value)
			mask = mask | (1 << 9);
		else{
			mask = ~mask;
			mask = ~(mask | (1<<9));
		}
		EasyTouch.Set3DPickableLayer( mask );
	}

	public void Layer3( bool value ){
		LayerMask mask = EasyTouch.Get3DPickableLayer();
		if ( value)
			mask = mask | (1 << 10);
		else{
			mask = ~mask;
			mask = ~(mask | (1<<10));
		}
		EasyTouch.Set3DPickableLayer( mask );
	}
}
