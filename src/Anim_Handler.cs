/*
 * Switches a character's Animator between three bool states, idle, move and sit, whose parameter
 * names are set in the Inspector. Start chooses the first state from the three flags, and
 * Handle_Anim or Walk_Run change it later. Each change sets exactly one of the three bools true,
 * so only one state is ever active.
 */
using UnityEngine;

public class Anim_Handler : MonoBehaviour
{
    Animator anim;
    public string Idle_Param_Name;
    public string Move_Param_Name;
    public string Sit_Param_Name;
    public bool Is_Idle_start;
    public bool Is_Move_start;
    public bool Is_Sit_start;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // The flags are checked in the order idle, move, sit, so if several are ticked the first
        // one wins, and if none are ticked no bool is set.
        if (Is_Idle_start == true)
        {
            anim.SetBool(Idle_Param_Name, true);
            anim.SetBool(Move_Param_Name, false);
            anim.SetBool(Sit_Param_Name, false);
        }
        else if (Is_Move_start == true)
        {
            anim.SetBool(Idle_Param_Name, false);
            anim.SetBool(Move_Param_Name, true);
            anim.SetBool(Sit_Param_Name, false);
        }
        else if (Is_Sit_start == true)
        {
            anim.SetBool(Idle_Param_Name, false);
            anim.SetBool(Move_Param_Name, false);
            anim.SetBool(Sit_Param_Name, true);
        }
    }

    public void Handle_Anim(string name)
    {
        // Any name other than "idle", "walk" or "sit" matches no case and leaves the Animator
        // unchanged. Idle and sit also turn the object to a fixed local yaw of 127 degrees.
        switch (name)
        {
            case "idle":
                anim.SetBool(Idle_Param_Name, true);
                anim.SetBool(Move_Param_Name, false);
                anim.SetBool(Sit_Param_Name, false);
                transform.localEulerAngles = new Vector3(0, 127, 0);
                break;
            case "walk":
                anim.SetBool(Idle_Param_Name, false);
                anim.SetBool(Move_Param_Name, true);
                anim.SetBool(Sit_Param_Name, false);
                break;
            case "sit":
                anim.SetBool(Idle_Param_Name, false);
                anim.SetBool(Move_Param_Name, false);
                anim.SetBool(Sit_Param_Name, true);
                transform.localEulerAngles = new Vector3(0, 127, 0);
                break;
        }
    }

    public void Walk_Run()
    {

        anim.SetBool(Idle_Param_Name, false);
        anim.SetBool(Move_Param_Name, true);
        anim.SetBool(Sit_Param_Name, false);
        Debug.Log("walkkk" + Move_Param_Name);
    }
}
