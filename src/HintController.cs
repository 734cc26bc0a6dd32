/*
 * Animator state behaviour that carries an integer tag; its state-update method is empty.
 */
using UnityEngine;  

public class HintController : StateMachineBehaviour  
{  
    public int tag;

    public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)  
    {  
        
    }  
}  
