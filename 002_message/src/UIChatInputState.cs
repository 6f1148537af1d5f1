/*
 * Switches the chat input area between private and public layouts through the style-state base
 * class. SetData stores the mode as the enum name in styleState. SetState maps that string back to
 * the enum and resizes the input label and its collider for the mode.
 */
using System;

public class UIChatInputState : UIStyleStateItem {

	//---------------------------------------------
	//UI Reference
    public UILabel labelInputContent;
	//---------------------------------------------


	public enum State
	{
		privateChat,
		publicChat
	}


	private State mState;
    public void SetData(bool isPrivate)
	{
		this.mState = (isPrivate ? State.privateChat : State.publicChat);
		this.styleState = this.mState.ToString();
	}

    public UnityEngine.BoxCollider colliderInput;
	protected override void SetState ()
	{
		base.SetState ();
		if(this.styleState == State.privateChat.ToString()){
			this.mState = State.privateChat;
		}else{
			this.mState = State.publicChat;
		}
		if(this.mState == State.privateChat){
            // Private mode narrows the label to 471 with a centred 500x80 collider; public mode
            // widens it to 595 and shifts a 590x80 collider 65 to the right.
            this.labelInputContent.width = 471;
            colliderInput.center = UnityEngine.Vector3.zero;
            colliderInput.size = new UnityEngine.Vector3(500, 80, 0);
		}else{
            this.labelInputContent.width = 595;
            colliderInput.center = new UnityEngine.Vector3(65, 0, 0);
            colliderInput.size = new UnityEngine.Vector3(590, 80, 0);
			
		}
	}

	protected override Type stateType {
		get {
			return typeof(State);
		}
	}


}
