/*
 * Singleton game controller holding a player field; constructor and Init are empty.
 */
using UnityEngine;

public class GameController : Singleton<GameController> {


	PlayerMain player;

	public GameController () {
	
	}

	public void Init(){
		
	}

}
