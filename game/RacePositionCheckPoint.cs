/*
 * Works as a track trigger that reports racers passing it to raceController by message. The player
 * is reported only while checkPoint is set. Opponents are reported on every entry, as a checkpoint
 * advance, or as a finish that also notifies levelSettings when AI_FinishPoint is set. After an
 * opponent finishes, Update keeps adding drag to its car.
 */
using UnityEngine;
using System;

[Serializable]
public class RacePositionCheckPoint : MonoBehaviour {
	public bool		  checkPoint;
	public GameObject levelSettings;
	public GameObject raceController;
	public GameObject car1;
	public GameObject car2;
	public bool		  raceIsOver1;
	public bool		  raceIsOver2;
	public bool		  AI_FinishPoint;
	
	
	
	
	
	
	
	
	public virtual void Start () {
		
		// levelSettings is looked up only for finish points, because only the finish branch sends
		// messages to it.
		if(AI_FinishPoint){
			levelSettings = GameObject.FindGameObjectWithTag("LevelSettings");
		}	
	}

	
	
	public virtual void OnTriggerEnter (Collider col) {
		if(col.gameObject.tag == "Player"){
			if(checkPoint){
				raceController.SendMessage("NextCheckPointPlayer", SendMessageOptions.RequireReceiver);
				// Clearing the flag makes later player entries do nothing, so this checkpoint
				// counts once.
				checkPoint = false;
			}
		}
		
		if(col.gameObject.tag == "Opponent 1"){

			if(AI_FinishPoint){
				raceIsOver1 = true;
				raceController.SendMessage("Opponent1Finish", SendMessageOptions.RequireReceiver);
				levelSettings.SendMessage("Opponent_1Finish", SendMessageOptions.RequireReceiver);
				}
			else{	
				raceController.SendMessage("NextCheckPointOpponent1", SendMessageOptions.RequireReceiver);
				}
		}
		
		
		if(col.gameObject.tag == "Opponent 2"){
			
			if(AI_FinishPoint){
				raceIsOver2 = true;
				raceController.SendMessage("Opponent2Finish", SendMessageOptions.RequireReceiver);
				levelSettings.SendMessage("Opponent_2Finish", SendMessageOptions.RequireReceiver);
				}
			else {
				raceController.SendMessage("NextCheckPointOpponent2", SendMessageOptions.RequireReceiver);
				}
		}
	}
	
	
	
	public virtual void Update () {
		
		if(raceIsOver1) {
			// The drag is added every frame, so at 60 fps the drag rises by 6 each second.
			car1.rigidbody.angularDrag += 2;
			car1.rigidbody.drag		   += 0.1f;
			}
		
		if(raceIsOver2) {
			car2.rigidbody.angularDrag += 2;
			car2.rigidbody.drag		   += 0.1f;
			}

	}
}
