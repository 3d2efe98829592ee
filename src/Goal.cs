/*
 * Scores a goal when the ball enters this trigger, crediting the player who last hit it, then
 * plays goal effects and reloads the scene after a delay. The ball's HiterName picks the slot in
 * the static PlayerPointsController.playerPoints array, and the ballEnter flag stops any further
 * scoring until the reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour
{
	[SerializeField] private GameObject goalParticles;
	[SerializeField] private AudioSource speaker;
	[SerializeField] private AudioClip goalSound;
	[SerializeField] private GameObject goalPng;

	private Ball ball;
	private Rigidbody rb;

    private bool ballEnter;

	void Start ()
	{
	}

	private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Ball") && !ballEnter) // Ball 
        {
			ball = FindObjectOfType<Ball> ();
			if(!ball)
			{
				Debug.Log ("NULL Ball");
			}

			Debug.Log ("Now Ball Enter "+ball.HiterName);
            // "Player" maps to slot 0, "Player2" to 1, "Player3" to 2 and "Player4" to 3.
            if (ball.HiterName == "Player") // Hiter Name LocalPlayer
            {
	
                PlayerPointsController.playerPoints[0]++;
				Debug.Log ("RUNNNNNNNN");
                StartCoroutine(RestartScene(8f));

            }
			else if (ball.HiterName== "Player2")   // Hiter Name OtherPlayer
            {
                PlayerPointsController.playerPoints[1]++;
				StartCoroutine(RestartScene(8f));
			}

			else if (ball.HiterName == "Player3")   // Hiter Name OtherPlayer
			{
				PlayerPointsController.playerPoints[2]++;
				StartCoroutine(RestartScene(8f));
			}

			else if (ball.HiterName == "Player4")   // Hiter Name OtherPlayer
			{
				PlayerPointsController.playerPoints[3]++;
				StartCoroutine(RestartScene(8f));
			}



            // Set on every ball entry, even when no hitter name matches, so that entry scores
            // nothing and starts no restart.
            ballEnter = true;

        }

    }

    /// <summary>
    /// Each caller passes 8 seconds. Reloading the active scene by build index starts a fresh round
    /// and a fresh ballEnter.
    /// </summary>
    IEnumerator RestartScene(float time)
    {
		
        goalParticles.SetActive(true);
        speaker.PlayOneShot(goalSound);
        goalPng.SetActive(true);
		Debug.Log ("Now Goal");
        
        yield return new WaitForSeconds(time);
        
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

}
