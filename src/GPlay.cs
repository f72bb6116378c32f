/*
 * Connects to the game service two seconds after start and submits the best score and best
 * crossings to two leaderboards whenever a connection is present, again on each player-connected
 * event, and before opening the leaderboard UI.
 */
using UnityEngine;
using System.Collections;

public class GPlay : MonoBehaviour {
	public void Start () {

		UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		StartCoroutine ("Initialize");
	}
	
	public void ShowLeaderBoard () {

		// INITIALIZATION or DISCONNECTED triggers a connection request; the UI opens only if the
		// state already reads CONNECTED at the third check, otherwise this call just requests the
		// connection.
		if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.INITIALIZATION) {
			SA_Singleton<UM_GameServiceManager>.instance.Connect ();
		}
		if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.DISCONNECTED) {
			SA_Singleton<UM_GameServiceManager>.instance.Connect ();
		}
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED){
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore("CrossLeader",GameManager.highScore);
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore("highCrossings",GameManager.highCrossings);
			SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardsUI ();
		}

	}
	
	/// <summary>
	/// Submits again each time the player-connected event fires, so bests earned while offline
	/// reach the boards once a connection is made.
	/// </summary>
	void OnPlayerConnected () {
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore("CrossLeader",GameManager.highScore);
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore("highCrossings",GameManager.highCrossings);
	}
	
	IEnumerator Initialize () {
		yield return new WaitForSeconds(2f);

		if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.INITIALIZATION) {
			SA_Singleton<UM_GameServiceManager>.instance.Connect ();
		}
		if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.DISCONNECTED) {
			SA_Singleton<UM_GameServiceManager>.instance.Connect ();
		}
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED){
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore("CrossLeader",GameManager.highScore);
			SA_Singleton<UM_GameServiceManager>.instance.SubmitScore("highCrossings",GameManager.highCrossings);
		}
	}
}
