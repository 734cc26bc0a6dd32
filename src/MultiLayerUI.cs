/*
 * UI handlers that switch EasyTouch auto-selection and picked-object updating, and add or remove
 * layers 8, 9 and 10 in EasyTouch's 3D pickable layer mask. Each layer handler reads the current
 * mask, changes one bit and writes the mask back, so the other layers are kept.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour {

    public void SetAutoSelect(bool value){
		EasyTouch.SetEnableAutoSelect(value);
	}
	
	public void SetAutoUpdate(bool value){
		EasyTouch.SetAutoUpdatePickedObject(value);
	}
	
	public void Layer1(bool value){
		LayerMask newValue = EasyTouch.Get3DPickableLayer();
		if (value){
			newValue = newValue | (1 << 8); // set the layer
		}
		else{
			// The two inversions clear the bit because ~(~mask | bit) equals mask & ~bit. For
			// example, mask 768 (layers 8 and 9) becomes 512.
			newValue = ~newValue; // invert
			newValue = ~(newValue | (1 << 8)); // reset the layer
		}
		EasyTouch.Set3DPickableLayer(newValue);
	}
	
	public void Layer2(bool value){
		LayerMask newValue = EasyTouch.Get3DPickableLayer();
		if (value){
			newValue = newValue | (1 << 9); // set the layer
		}
		else{
			newValue = ~newValue; // invert
			newValue = ~(newValue | (1 << 9)); // reset the layer
		}
		
        EasyTouch.Set3DPickableLayer(newValue);
    }

    public void Layer3(bool value)
    {
        LayerMask newValue = EasyTouch.Get3DPickableLayer();
        if (value)
        {
            newValue = newValue | (1 << 10); // set the layer
        }
        else
        {
            newValue = ~newValue; // invert
            newValue = ~(newValue | (1 << 10)); // reset the layer
        }

        EasyTouch.Set3DPickableLayer(newValue);
    }
}
