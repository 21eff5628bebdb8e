using UnityEngine;

/// <summary>
/// The player's ship; once the level is won it flies straight up off the screen.
/// </summary>
public class ShipMovement : MonoBehaviour {
	public float speed = 10f;
	private bool won;

	// Update is called once per frame
	void Update () {
		if (won) {
			transform.position += Vector3.up * speed * Time.deltaTime;
		}
	}

	public void YouWon()
	{
		won = true;
	}
}
