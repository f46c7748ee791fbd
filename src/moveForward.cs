/*
 * While playerControl.isMagnet is set, moves this item toward the player at speed units per second
 * once it is within range. The range is 25 units on GamePlay and 15 on Beach. The item is
 * deactivated when it comes within 0.5 units.
 */
using UnityEngine;

public class moveForward : MonoBehaviour {

	public Transform player;

	public float speed;

	/// <summary>
	/// Stays 0 in other scenes, so no pull happens there.
	/// </summary>
	int Level_ID;

	// Use this for initialization
	void Start () {

		if(Application.loadedLevelName.Equals("GamePlay"))
		{
			Level_ID = 1;
		}
		else if(Application.loadedLevelName.Equals("Beach"))
		{
			Level_ID = 2;
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if(playerControl.isMagnet == true && player)
		{

			float dist = Vector3.Distance(player.position, this.gameObject.transform.position);
			
			if(Level_ID == 1)
			{

				if(dist < 25)
				{
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, player.position, speed * Time.deltaTime);
				}
			}
			else if(Level_ID == 2)
			{
				if(dist < 15)
				{
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, player.position, speed * Time.deltaTime);
				}
			}



			// This runs whenever the magnet is on, so an item within 0.5 units is hidden on any
			// level.
			if(dist < 0.5)
			{

				gameObject.SetActive(false);
			}

		}	

	}
}
