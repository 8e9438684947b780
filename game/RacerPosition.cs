/*
 * Ranks three racers and draws the player's place on screen: index 0 is the player, and 1 and 2
 * are the opponents. Checkpoint triggers call the NextCheckPoint methods by message. Each call
 * moves that racer's target index and next checkpoint forward by one, while Opponent1Finish and
 * Opponent2Finish raise only the index. Every Update, CalculateRacerPositions combines each
 * racer's distance to its own next checkpoint with the indices to fill racerPositions and
 * playerPosition. OnGUI shows the result until RaceOver is received.
 */
using UnityEngine;
using System;

[Serializable]
public class RacerPosition : MonoBehaviour {
	/// <summary>
	/// racers, distanceBetween, racersCurrentTarget and nextCheckPoint are indexed in parallel by
	/// racer and each needs at least three entries.
	/// </summary>
	public GameObject[]	racers;
	public string[] 	racerPositions;
	public float[]		distanceBetween;
	/// <summary>
	/// The index into checkPoints of the checkpoint each racer is heading for; a higher value means
	/// further along the track.
	/// </summary>
	public int[]		racersCurrentTarget;
	/// <summary>
	/// Holds the checkpoints in track order; the advance methods reach index 13, so at least
	/// fourteen are needed.
	/// </summary>
	public GameObject[]	checkPoints;
	public GameObject[]	nextCheckPoint;
	private	string		playerPosition;
	public GUISkin		positionSkin;
	private bool	    disableGUI;
	
	
	

	
	public virtual void Start () {
		// All three racers start aimed at the first checkpoint.
		nextCheckPoint[0] = checkPoints[0];
		nextCheckPoint[1] = checkPoints[0];
		nextCheckPoint[2] = checkPoints[0];
		
		// The font is 6% of the screen height, so 1080 px gives 64 because the cast truncates
		// 64.8.
		positionSkin.label.fontSize = (int)(Screen.height * 0.06f);
	}	
	
	
	
	/// <summary>
	/// The ranking is recomputed every frame from live transforms.
	/// </summary>
	public virtual void Update () {
		CalculateRacerPositions();
	}
	
	
			
	public virtual void OnGUI () {
		if(!disableGUI){
		GUI.skin = positionSkin;
		GUI.Label(new Rect(Screen.width * 0.90f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.height * 0.1f),playerPosition);
		}
	}
	
	
	/// <summary>
	/// Stops the position label from drawing, and nothing in this class turns it back on.
	/// </summary>
	public virtual void RaceOver () {
		disableGUI = true;
	}

	
	public virtual void CalculateRacerPositions () {			
		// Each distance is measured to that racer's own next checkpoint, so distances compare
		// directly only between racers with equal target indices.
		distanceBetween[0] = Vector3.Distance(racers[0].transform.position,nextCheckPoint[0].transform.position);
		distanceBetween[1] = Vector3.Distance(racers[1].transform.position,nextCheckPoint[1].transform.position);
		distanceBetween[2] = Vector3.Distance(racers[2].transform.position,nextCheckPoint[2].transform.position);
		
		
		// A racer is placed first only if it is strictly nearest its own next checkpoint and its
		// target index is at least every other racer's. If distances tie or no racer qualifies,
		// racerPositions keeps last frame's order.
		if(distanceBetween[0] < distanceBetween[1] && distanceBetween[0] < distanceBetween[2] && racersCurrentTarget[0] >= racersCurrentTarget[1] && racersCurrentTarget[0] >= racersCurrentTarget[2]){
			racerPositions[0] = "Player";
			
			
				// Here and in the blocks below, the other two racers are ordered by target index
				// first and by distance when the indices are equal. An exact distance tie with
				// equal indices sets neither slot.
				if(racersCurrentTarget[1] == racersCurrentTarget[2] && distanceBetween[1] < distanceBetween[2]){
					racerPositions[1] = "Opponent 1";
					racerPositions[2] = "Opponent 2";
				}
				
				
				
				if(racersCurrentTarget[1] > racersCurrentTarget[2]){
					racerPositions[1] = "Opponent 1";
					racerPositions[2] = "Opponent 2";					
				}					
				
				
				
				
				
				if(racersCurrentTarget[1] == racersCurrentTarget[2] && distanceBetween[1] > distanceBetween[2]){
					racerPositions[1] = "Opponent 2";
					racerPositions[2] = "Opponent 1";
				}
				
				
				
				if(racersCurrentTarget[1] < racersCurrentTarget[2]){
					racerPositions[1] = "Opponent 2";
					racerPositions[2] = "Opponent 1";					
				}					
				
				
				
		}	

			
			
		
		// Example: targets {3,3,2} with distances {10,5,20} run this block, and the test 3 > 2
		// then puts Player second and Opponent 2 third.
		if(distanceBetween[1] < distanceBetween[0] && distanceBetween[1] < distanceBetween[2] && racersCurrentTarget[1] >= racersCurrentTarget[0] && racersCurrentTarget[1] >= racersCurrentTarget[2]){
			racerPositions[0] = "Opponent 1";
			
			
			
				if(racersCurrentTarget[0] == racersCurrentTarget[2] && distanceBetween[0] < distanceBetween[2]){
					racerPositions[1] = "Player";
					racerPositions[2] = "Opponent 2";	
				}
			
			
			
				if(racersCurrentTarget[0] > racersCurrentTarget[2]){
					racerPositions[1] = "Player";
					racerPositions[2] = "Opponent 2";				
				}					
			
			
			
			
			
				if(racersCurrentTarget[0] == racersCurrentTarget[2] && distanceBetween[0] > distanceBetween[2]){
					racerPositions[1] = "Opponent 2";
					racerPositions[2] = "Player";		
				}
			
			
			
				if(racersCurrentTarget[0] < racersCurrentTarget[2]){
					racerPositions[1] = "Opponent 2";
					racerPositions[2] = "Player";					
				}					
			
							
		}

			
		
		
		
		if(distanceBetween[2] < distanceBetween[0] && distanceBetween[2] < distanceBetween[1] && racersCurrentTarget[2] >= racersCurrentTarget[0] && racersCurrentTarget[2] >= racersCurrentTarget[1]){
			racerPositions[0] = "Opponent 2";
			
			
			
				if(racersCurrentTarget[0] == racersCurrentTarget[1] && distanceBetween[0] < distanceBetween[1]){
					racerPositions[1] = "Player";
					racerPositions[2] = "Opponent 1";
				}
			
			
			
				if(racersCurrentTarget[0] > racersCurrentTarget[1]){
					racerPositions[1] = "Player";
					racerPositions[2] = "Opponent 1";				
				}					
			
			
			
			
			
				if(racersCurrentTarget[0] == racersCurrentTarget[1] && distanceBetween[0] > distanceBetween[1]){
					racerPositions[1] = "Opponent 1";
					racerPositions[2] = "Player";
				}
			
			
			
				if(racersCurrentTarget[0] < racersCurrentTarget[1]){
					racerPositions[1] = "Opponent 1";
					racerPositions[2] = "Player";					
				}					
			
						
		}
		
		
		
		// Turns the player's slot into the label; if the player is in no slot yet, playerPosition
		// keeps its previous value.
		if(racerPositions[0] == "Player")
			playerPosition = " 1st";
		
		if(racerPositions[1] == "Player")
			playerPosition = " 2nd";
		
		if(racerPositions[2] == "Player")
			playerPosition = " 3rd";			
		
		
	}
	

	
	
	/// <summary>
	/// Raises the index without changing nextCheckPoint, which makes a finished opponent rank ahead
	/// of one still on the same index.
	/// </summary>
	public virtual void Opponent1Finish () {
			racersCurrentTarget[1] += 1;
	}

	
	
	public virtual void Opponent2Finish () {
		racersCurrentTarget[2] += 1;
	}		
	

	
	/// <summary>
	/// The tests run from 12 down to 0 so that each call moves forward exactly one step; in
	/// ascending order, one call would chain through every later case. For example, index 4 becomes
	/// 5 and aims at checkPoints[5]. At 13 or above, nothing changes.
	/// </summary>
	public virtual void NextCheckPointPlayer () {
		if(racersCurrentTarget[0] == 12) {
			nextCheckPoint[0] = checkPoints[13];
			racersCurrentTarget[0] = 13;
		}
		
		if(racersCurrentTarget[0] == 11){
			nextCheckPoint[0] = checkPoints[12];
			racersCurrentTarget[0] = 12;
		}
		
		if(racersCurrentTarget[0] == 10){
			nextCheckPoint[0] = checkPoints[11];
			racersCurrentTarget[0] = 11;
		}
		
		if(racersCurrentTarget[0] == 9){
			nextCheckPoint[0] = checkPoints[10];
			racersCurrentTarget[0] = 10;
		}
		
		if(racersCurrentTarget[0] == 8){
			nextCheckPoint[0] = checkPoints[9];
			racersCurrentTarget[0] = 9;
		}

		if(racersCurrentTarget[0] == 7){
			nextCheckPoint[0] = checkPoints[8];
			racersCurrentTarget[0] = 8;
		}
		
		if(racersCurrentTarget[0] == 6){
			nextCheckPoint[0] = checkPoints[7];
			racersCurrentTarget[0] = 7;
		}		
		
		if(racersCurrentTarget[0] == 5){
			nextCheckPoint[0] = checkPoints[6];
			racersCurrentTarget[0] = 6;
		}
		
		if(racersCurrentTarget[0] == 4){
			nextCheckPoint[0] = checkPoints[5];
			racersCurrentTarget[0] = 5;
		}		
		
		if(racersCurrentTarget[0] == 3){
			nextCheckPoint[0] = checkPoints[4];
			racersCurrentTarget[0] = 4;
		}		
		
		if(racersCurrentTarget[0] == 2){
			nextCheckPoint[0] = checkPoints[3];
			racersCurrentTarget[0] = 3;
		}		
		
		if(racersCurrentTarget[0] == 1){
			nextCheckPoint[0] = checkPoints[2];
			racersCurrentTarget[0] = 2;
		}		
		
		if(racersCurrentTarget[0] == 0){	
			nextCheckPoint[0] = checkPoints[1];
			racersCurrentTarget[0] = 1;
		}
	}
		
		
	
	
	/// <summary>
	/// Moves racer 1 forward by the same one-step rule as NextCheckPointPlayer.
	/// </summary>
	public virtual void NextCheckPointOpponent1 () {
		if(racersCurrentTarget[1] == 12) {
			nextCheckPoint[1] = checkPoints[13];
			racersCurrentTarget[1] = 13;	
		}
		
		if(racersCurrentTarget[1] == 11){
			nextCheckPoint[1] = checkPoints[12];
			racersCurrentTarget[1] = 12;
		}
		
		if(racersCurrentTarget[1] == 10){
			nextCheckPoint[1] = checkPoints[11];
			racersCurrentTarget[1] = 11;
		}
		
		if(racersCurrentTarget[1] == 9){
			nextCheckPoint[1] = checkPoints[10];
			racersCurrentTarget[1] = 10;
		}
		
		if(racersCurrentTarget[1] == 8){
			nextCheckPoint[1] = checkPoints[9];
			racersCurrentTarget[1] = 9;
		}
		
		if(racersCurrentTarget[1] == 7){
			nextCheckPoint[1] = checkPoints[8];
			racersCurrentTarget[1] = 8;
		}

		if(racersCurrentTarget[1] == 6){
			nextCheckPoint[1] = checkPoints[7];
			racersCurrentTarget[1] = 7;
		}
		
		if(racersCurrentTarget[1] == 5){
			nextCheckPoint[1] = checkPoints[6];
			racersCurrentTarget[1] = 6;
		}		
		
		if(racersCurrentTarget[1] == 4){
			nextCheckPoint[1] = checkPoints[5];
			racersCurrentTarget[1] = 5;
		}		
		
		if(racersCurrentTarget[1] == 3){
			nextCheckPoint[1] = checkPoints[4];
			racersCurrentTarget[1] = 4;
		}		
		
		if(racersCurrentTarget[1] == 2){
			nextCheckPoint[1] = checkPoints[3];
			racersCurrentTarget[1] = 3;
		}		
		
		if(racersCurrentTarget[1] == 1){
			nextCheckPoint[1] = checkPoints[2];
			racersCurrentTarget[1] = 2;
		}		
		
		if(racersCurrentTarget[1] == 0){	
			nextCheckPoint[1] = checkPoints[1];
			racersCurrentTarget[1] = 1;
		}			
	}

	
	
	/// <summary>
	/// Moves racer 2 forward by the same one-step rule as NextCheckPointPlayer.
	/// </summary>
	public virtual void NextCheckPointOpponent2 () {
		if(racersCurrentTarget[2] == 12) {
			nextCheckPoint[2] = checkPoints[13];
			racersCurrentTarget[2] = 13;	
		}
		
		if(racersCurrentTarget[2] == 11){
			nextCheckPoint[2] = checkPoints[12];
			racersCurrentTarget[2] = 12;
		}
		
		if(racersCurrentTarget[2] == 10){
			nextCheckPoint[2] = checkPoints[11];
			racersCurrentTarget[2] = 11;
		}
		
		if(racersCurrentTarget[2] == 9){
			nextCheckPoint[2] = checkPoints[10];
			racersCurrentTarget[2] = 10;
		}
		
		if(racersCurrentTarget[2] == 8){
			nextCheckPoint[2] = checkPoints[9];
			racersCurrentTarget[2] = 9;
		}
		
		if(racersCurrentTarget[2] == 7){
			nextCheckPoint[2] = checkPoints[8];
			racersCurrentTarget[2] = 8;
		}

		if(racersCurrentTarget[2] == 6){
			nextCheckPoint[2] = checkPoints[7];
			racersCurrentTarget[2] = 7;
		}
		
		if(racersCurrentTarget[2] == 5){
			nextCheckPoint[2] = checkPoints[6];
			racersCurrentTarget[2] = 6;
		}		
		
		if(racersCurrentTarget[2] == 4){
			nextCheckPoint[2] = checkPoints[5];
			racersCurrentTarget[2] = 5;
		}		
		
		if(racersCurrentTarget[2] == 3){
			nextCheckPoint[2] = checkPoints[4];
			racersCurrentTarget[2] = 4;
		}		
		
		if(racersCurrentTarget[2] == 2){
			nextCheckPoint[2] = checkPoints[3];
			racersCurrentTarget[2] = 3;
		}		
		
		if(racersCurrentTarget[2] == 1){
			nextCheckPoint[2] = checkPoints[2];
			racersCurrentTarget[2] = 2;
		}		
		
		if(racersCurrentTarget[2] == 0){	
			nextCheckPoint[2] = checkPoints[1];
			racersCurrentTarget[2] = 1;
		}
	}	

}
