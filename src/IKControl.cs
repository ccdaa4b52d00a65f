using UnityEngine;

public class IKControl : MonoBehaviour
{

protected Animator animator;
public bool ikActive {get;set;}
public Transform [] lookobj;
public GameObject activebutton;

    

    // Use this for initialization
    void Start ()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update ()
    {

    }

    public void setIk(bool v)
    {
        ikActive = v;
    }

    /// <summary>
    /// Lifts this level's tool by 1 unit and parents it to the character so it follows the hands.
    /// Level n uses lookobj[n-1].
    /// </summary>
    public void setToolPosition()
    {
        lookobj[PlayerPrefs.GetInt("Level")-1].position = new Vector3(lookobj[PlayerPrefs.GetInt("Level")-1].position.x,lookobj[PlayerPrefs.GetInt("Level")-1].position.y + 1,lookobj[PlayerPrefs.GetInt("Level")-1].position.z);
        lookobj[PlayerPrefs.GetInt("Level")-1].parent = gameObject.transform;

    }
    //a callback for calculating IK
    void OnAnimatorIK()
    { 

        //if the IK is active, set the position and rotation directly to the goal. 
        if(animator) {

            // While holding, both hands and the gaze target the current level's tool at full
            // weight, and the activate button stays hidden.
            if (ikActive) {
                activebutton.SetActive(false);

                if(lookobj != null) {
                    animator.SetLookAtWeight(1);
                    animator.SetLookAtPosition(lookobj[PlayerPrefs.GetInt("Level")-1].position);
                }

                if(lookobj != null) {
                    animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1);
                    animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1);
                    animator.SetIKPosition(AvatarIKGoal.RightHand,lookobj[PlayerPrefs.GetInt("Level")-1].position);

                    animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,1);
                    animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,1);
                    animator.SetIKPosition(AvatarIKGoal.LeftHand,lookobj[PlayerPrefs.GetInt("Level")-1].position);
                }
           
            }       
             
            //if the IK is not active, set the position and rotation of the hand back to the original position
            else {          
                // Both hands' weights and the look weight are cleared here.
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0);
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0);
                animator.SetIKRotation(AvatarIKGoal.RightHand, Quaternion.identity);  
                animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,0);
                animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,0);
                animator.SetLookAtWeight(0);
            }
        }
    }    



}
